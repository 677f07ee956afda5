/*
 * Weapon tests. Most build a weapon through Weapon(), hold or press keys through the fake Input,
 * and advance the fake Engine. They then check ammo counts, fire, idle and reload status,
 * animations, sounds, effects, the weapon picked by carSelection.carIndex and coin spending. Other
 * tests exercise AmmoHolder, WeaponFX and GunShooter on their own.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeaponTests : Scene {
	/// <summary>
	/// Builds an inactive weapon with sound, animation and FX parts and a clip named for each
	/// state. Clip lengths are 1 for idle, 0.03 for fire and 0.8 for reload. It reads the
	/// WeaponGeneric from the object and gives it 2 holders of 2 rounds and a 0.5-second reload.
	/// Activating the object last lets its start-up see this setup.
	/// </summary>
	static WeaponGeneric Weapon(string weaponName = "gun") {
		var go = Hidden(weaponName);
		go.AddComponent<BoxCollider>();
		var sounds = go.AddComponent<WeaponSounds>();
		var animation = go.AddComponent<WeaponAnimation>();
		go.AddComponent<WeaponFX>().FXs = new[] { new weaponFX { FXObject = new GameObject("flash"), resetTransform = true } };
		foreach (string name in new[] { "idle", "fire", "reload" }) {
			float length = name == "idle" ? 1 : name == "fire" ? 0.03f : 0.8f;
			typeof(WeaponSounds).GetField(name + "Sound").SetValue(sounds, new AudioClip { name = name, length = length });
			var clip = new AnimationClip { name = name, length = length };
			typeof(WeaponAnimation).GetField(name + "Animation").SetValue(animation, clip);
			// Each clip is also registered on the Animation under its name so IsPlaying can find
			// it.
			go.GetComponent<Animation>().AddClip(clip, name);
		}
		var weapon = go.GetComponent<WeaponGeneric>();
		weapon.ammo = new AmmoHolder { maxHolders = 3, maxInHolder = 2, currentHoldersNum = 2, currentAmmoInHolder = 2 };
		weapon.reloadTime = 0.5f;
		go.SetActive(true);
		return weapon;
	}

	[Fact]
	public void HolderDroppedForAFullOneAsksForReloadExceptTheLastAndCountsStopAtTheirLimits() {
		var ammo = new AmmoHolder { maxHolders = 3, maxInHolder = 30, currentHoldersNum = 2, currentAmmoInHolder = 1 };
		ammo.decAmmo();
		Assert.Equal(1, ammo.currentHoldersNum);
		Assert.Equal(30, ammo.currentAmmoInHolder);
		Assert.True(ammo.inReload && ammo.isEnoughAmmo());
		ammo.inReload = false;
		ammo.decAmmo(30);
		Assert.Equal(0, ammo.currentHoldersNum);
		Assert.False(ammo.inReload || ammo.isEnoughAmmo());
		ammo.incAmmo(40);
		ammo.incAmmo();
		ammo.addHolder(5);
		ammo.addHolder();
		Assert.Equal(30, ammo.currentAmmoInHolder);
		Assert.Equal(3, ammo.currentHoldersNum);
	}

	[Fact]
	public void HeldFireKeyShootsAtItsRateThenReloads() {
		var zombie = Add<ZStatus>("Zombie", status => status.HP = 100);
		Add<DamageManager>("Head", head => { head.body = zombie.gameObject; head.gameObject.AddComponent<BoxCollider>(); head.transform.position = new Vector3(0, 0, 10); });
		WeaponGeneric weapon = Weapon();
		Input.Press(KeyCode.Mouse0);
		Engine.Frame();
		Assert.Equal(WeaponStatus.fire, weapon.weaponStatus);
		Assert.Equal(90, zombie.HP);
		Assert.True(GameObject.Find("flash"));
		Engine.Frame();
		Assert.Equal(WeaponStatus.idle, weapon.weaponStatus);
		Engine.Run(0.12f);
		Assert.Equal(80, zombie.HP);
		Assert.Equal(WeaponStatus.reload, weapon.weaponStatus);
		Input.Release(KeyCode.Mouse0);
		Engine.Run(0.6f);
		Assert.Equal(WeaponStatus.idle, weapon.weaponStatus);
		Assert.False(weapon.ammo.inReload);
	}

	[Fact]
	public void AnimationFollowsTheStatus() {
		var animation = Weapon().GetComponent<Animation>();
		Engine.Frame();
		Assert.True(animation.IsPlaying("idle"));
		Input.Press(KeyCode.Mouse0);
		Engine.Frame();
		Assert.True(animation.IsPlaying("fire"));
		Engine.Run(0.06f);
		Assert.True(animation.IsPlaying("idle"));
		Engine.Run(0.1f);
		Assert.True(animation.IsPlaying("reload"));
		Input.Release(KeyCode.Mouse0);
		Engine.Run(1);
		Assert.True(animation.IsPlaying("idle"));
	}

	[Fact]
	public void SoundsFollowTheStatus() {
		var source = Weapon().GetComponent<AudioSource>();
		Engine.Frame();
		Assert.Equal("idle", source.clip.name);
		Assert.False(source.playOnAwake);
		Input.Press(KeyCode.Mouse0);
		Engine.Frame();
		Assert.Equal("fire", source.clip.name);
		Engine.Run(0.18f);
		Assert.Equal("reload", source.clip.name);
	}

	[Fact]
	public void EffectsShowOnFireHideAfterTheirTimeAndRandomizedOnesSometimesSkip() {
		var plain = new weaponFX { FXObject = new GameObject("plain") };
		var random = new weaponFX { FXObject = new GameObject("random"), randomize = true };
		WeaponFX effects = Add<WeaponFX>("gun", fx => fx.FXs = new[] { plain, random });
		int shown = 0;
		for (int i = 0; i < 40; i++) {
			effects.Activate();
			Assert.True(plain.FXObject.activeSelf);
			if (random.FXObject.activeSelf) shown++;
		}
		Assert.InRange(shown, 1, 39);
		Engine.Run(0.12f);
		Assert.False(plain.FXObject.activeSelf);
	}

	[Fact]
	public void CarIndexPicksTheWeaponItsAmmoIsShownRefilledForTwentyCoinsAndKeysChangeIt() {
		PlayerPrefs.SetInt("TotalCoins", 100);
		WeaponGeneric pistol = Weapon("pistol"), rifle = Weapon("rifle"), grenade = Weapon("grenade");
		rifle.ammo.currentHoldersNum = 1;
		carSelection.carIndex = 1;
		Add<TotalCoins>("TotalCoins");
		WeaponsBasicUI ui = Add<WeaponsBasicUI>("Weapons", weapons => {
			weapons.GetComponent<WeaponManager>().weapons = new[] { new WeaponClass { weaponScript = pistol, activationKey = KeyCode.Alpha1 },
				new WeaponClass { weaponScript = rifle, secondaryWeaponScript = grenade, activationKey = KeyCode.Alpha2 } };
			weapons.primaryAmmoText = new GameObject("primary").AddComponent<Text>();
			weapons.secondaryAmmoText = new GameObject("secondary").AddComponent<Text>();
		});
		Engine.Frame();
		Assert.False(pistol.gameObject.activeSelf);
		Assert.True(rifle.gameObject.activeSelf && grenade.gameObject.activeSelf);
		Assert.Equal("2/1", ui.primaryAmmoText.text);
		Assert.Equal("2/2", ui.secondaryAmmoText.text);
		Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
		Input.Press(KeyCode.Mouse0);
		Engine.Frame();
		Assert.Equal(2, rifle.ammo.currentHoldersNum);
		Assert.Equal(80, PlayerPrefs.GetInt("TotalCoins"));
		Input.Release(KeyCode.Mouse0);
		Press(KeyCode.Alpha1);
		Assert.True(pistol.gameObject.activeSelf);
		Assert.False(rifle.gameObject.activeSelf || grenade.gameObject.activeSelf);
		ui.GetComponent<WeaponManager>().weapons[1].enabled = false;
		Press(KeyCode.Alpha2);
		Assert.False(rifle.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(new[] { 5, 5, 5 }, new[] { 4, 4, 4 })]
	[InlineData(new[] { 5, 1, 5 }, new[] { 5, 0, 5 })]
	public void ShooterTurnsThroughItsGunsAndStopsAtAnEmptyOne(int[] rounds, int[] left) {
		var bullet = Hidden("bullet");
		GunShooter shooter = Add<GunShooter>("shooter", guns => guns.Guns = rounds.Select(n => {
			var gun = new GameObject("gun");
			gun.AddComponent<MuffGenerator>().muff = bullet;
			gun.AddComponent<WeaponLauncher>().AmmoIn = n;
			return gun;
		}).ToArray());
		for (int i = 0; i < 4; i++) shooter.Shoot();
		Assert.Equal(left, shooter.Guns.Select(gun => gun.GetComponent<WeaponLauncher>().AmmoIn));
		Assert.True(GameObject.Find("bullet(Clone)"));
	}
}
