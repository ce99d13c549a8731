using UnityEngine;

public class BombarderEnemy : MonoBehaviour 
{
	//Basic enemy health
	public int health = 2;

	//---DamageEnemy---
	//---Called by the player's weapon (PlayerAttack1) when it hits the enemy---
	public void DamageEnemy(int damage)
	{
		health -= damage;

		//Out of health - the enemy is gone
		if(health <= 0)
		{
			Destroy(gameObject);
		}
	}
}
