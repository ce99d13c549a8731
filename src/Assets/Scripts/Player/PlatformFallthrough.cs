/*
 * While a player collider group is inside this trigger, the player may drop through the platform;
 * leaving it clears that.
 */
using UnityEngine;

public class PlatformFallthrough : MonoBehaviour 
{
	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.CompareTag("Player_ColliderGroup"))
		{
			other.GetComponentInParent<PlayerState>().canFallThrough = true;
		}
	}

	void OnTriggerExit2D(Collider2D other) 
	{
		if(other.CompareTag("Player_ColliderGroup"))
		{
			other.GetComponentInParent<PlayerState>().canFallThrough = false;
			// Turns ground collision back on after a drop-through disabled it.
			other.GetComponentInParent<PlayerMovement>().ResetFallThroughCollision();
		}
	}
}
