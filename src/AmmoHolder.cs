/*
 * Tracks a weapon's ammunition as a count of holders plus the rounds in the current holder. It
 * sets inReload whenever a holder is added to an empty supply, an empty holder is refilled, or a
 * holder is used up while more remain. Firing goes through decAmmo, which switches to a fresh full
 * holder when the current one empties.
 */
using UnityEngine;

[System.Serializable]
public class AmmoHolder {
	public int maxHolders;
	public int maxInHolder;
	public int currentHoldersNum;
	public int currentAmmoInHolder;
	public bool inReload;

	public AmmoHolder () {
		currentHoldersNum = 1;
		currentAmmoInHolder = 10;

	}
	/// <summary>
	/// Both counts must be positive. After the last holder empties, decAmmo leaves
	/// currentAmmoInHolder at 0, so this returns false.
	/// </summary>
	public virtual bool isEnoughAmmo() {
		return	(currentHoldersNum>0 && currentAmmoInHolder>0) ? true : false;
	}
	public virtual void incAmmo() {
		if (currentAmmoInHolder == 0) inReload = true;
		if (currentAmmoInHolder < maxInHolder) currentAmmoInHolder++;
	}
	public virtual void incAmmo(int amount) {
		if (currentAmmoInHolder == 0) inReload = true;
		if (currentAmmoInHolder < maxInHolder) currentAmmoInHolder = Mathf.Min(currentAmmoInHolder + amount, maxInHolder);
	}
	public virtual void decAmmo() {
		if (currentAmmoInHolder > 0) currentAmmoInHolder--;
		// Example with maxInHolder 10: holders 2, ammo 1 becomes ammo 0, then holders 1 with
		// inReload set, then ammo refilled to 10. Starting from holders 1 instead, holders drop to
		// 0 and ammo stays 0.
		if (currentAmmoInHolder == 0) {
			delHolder();
			if (currentHoldersNum > 0) currentAmmoInHolder = maxInHolder;
		}
	}
	public virtual void decAmmo(int amount) {
		if (currentAmmoInHolder > 0) currentAmmoInHolder = Mathf.Max(currentAmmoInHolder - amount, 0);
		if (currentAmmoInHolder <= 0) {
			delHolder();
			if (currentHoldersNum > 0) currentAmmoInHolder = maxInHolder;
		}
	}
	public virtual void addHolder() {
		if (currentHoldersNum == 0) inReload = true;
		if (currentHoldersNum < maxHolders) currentHoldersNum++;
	}
	public virtual void addHolder(int amount) {
		if (currentHoldersNum == 0) inReload = true;
		if (currentHoldersNum < maxHolders) currentHoldersNum = Mathf.Min(currentHoldersNum + amount, maxHolders);
	}
	public virtual void delHolder() {
		if (currentHoldersNum > 0) currentHoldersNum--;
		if (currentHoldersNum > 0) inReload = true;
	}
	public virtual void delHolder(int amount) {
		if (currentHoldersNum > 0) currentHoldersNum-=amount;
		if (currentHoldersNum > 0) inReload = true;
	}

}
