/// <summary>
/// The state WeaponGeneric.Update sets each frame: firing, reloading or idle.
/// </summary>
public enum WeaponStatus { idle, fire, reload }
