using UnityEngine;

public class PlayerAttack1 : MonoBehaviour 
{
	//THIS IS THE BOMBARDER'S ATTACK SCRIPT 
	//THIS IS THE BOMBARDER'S ATTACK SCRIPT 
	//THIS IS THE BOMBARDER'S ATTACK SCRIPT 

	//Damage that the active weapon does to the enemy
	public int weaponDamage;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter2D(Collider2D collide) 
	{
		if(collide.gameObject.CompareTag("Enemy")) 
		{
			BombarderEnemy enemy = collide.gameObject.transform.GetComponent<BombarderEnemy>();
			enemy.DamageEnemy(weaponDamage);
		}
	}
}
