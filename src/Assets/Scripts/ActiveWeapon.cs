using UnityEngine;

public class ActiveWeapon : MonoBehaviour 
{
	//The weapon the player is holding - set when a new weapon is purchased (see PlayerProperties script)
	public Weapons selectedWeapon;
}
