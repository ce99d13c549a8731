using UnityEngine;
using System.Collections;

/// <summary>
/// Holds health, lives, score and weapon, and broadcasts changes through static events so listeners
/// need no reference to the player.
/// </summary>
public class PlayerProperties : MonoBehaviour 
{
	//Declaring the event delegates
	public delegate void PlayerHealthEvent(int newHealth);
	public delegate void PlayerDeathEvent(int remainingLives);
	public delegate void PlayerScoreEvent(int newScore);
	public delegate void GameOverEvent();

	//Declaring the event delegates as public static events
	public static event PlayerHealthEvent BroadcastPlayerHealthEvent;
	public static event PlayerDeathEvent BroadcastPlayerDeathEvent;
	public static event PlayerScoreEvent BroadcastPlayerScoreEvent;
	public static event GameOverEvent BroadcastGameOverEvent;

	//Basic player health and lives tracker
	public int playerHealth = 100;
	public int maxPlayerHealth = 100;
	public int playerLives = 3;
	public int maxPlayerLives = 3;

	//'score' is the player's current score - used for in-game weapon purchases
	public int playerScore;

	//Used when the player is damaged and is knocked back
	public bool isBeingKnockedBack;

	//Knockback physics applied to the player when damaged
	public float knockbackForce = 30f;
	public float knockbackTime = 0.1f;

	//Used for iframes - prevents multiple damage instances in a very small time span
	public bool canTakeDamage = true;

	//PlayerProperties singleton
	public static PlayerProperties props;

	//The player's active weapon - decides what attacks do for damage
	private Weapons selectedWeapon;

	private MeshRenderer rend;
	private PlayerState playerstate;
	private Rigidbody2D rb;

	//Get/Set the active weapon
	public Weapons weaponProperty
	{
		get 
		{
			return selectedWeapon;
		}

		set 
		{
			selectedWeapon = value;
		}
	}

	//---Awake---
	//---Called when the script instance is being loaded.
	void Awake()
	{
		rend = GetComponent<MeshRenderer>();
		playerstate = GetComponent<PlayerState>();
		rb = GetComponent<Rigidbody2D>();
		// Set in Awake so other scripts can read it in their Start. The last instance to Awake
		// wins.
		props = this;

		//The weapon chosen in the menu (see GameMaster script)
		selectedWeapon = GameMaster.Instance.selectedWeapon;
	}

	//---FinishRespawn---
	//---When the player dies, the response to that event is to re-enable all affected components.--
	IEnumerator FinishRespawn()
	{	
		//Wait two seconds in order to let the player know he is garbage
		yield return new WaitForSeconds(2.0f);
		
		//Make the player model visible
		GetComponent<MeshRenderer>().enabled = true;
		
		//Replenish the player's health meter
		ChangePlayerHealth(maxPlayerHealth);

		rb.constraints = RigidbodyConstraints2D.None;
		// Leaves only rotation frozen, which clears the position freeze set in RespawnPlayer.
		rb.constraints = RigidbodyConstraints2D.FreezeRotation;
	}

	//---RespawnPlayer---
	//---Moves the player back to the checkpoint, makes him invisible for a couple of seconds, and replenishes health
	void RespawnPlayer()
	{
		// Position is frozen so the player stays on the checkpoint through the two-second hidden
		// wait. FinishRespawn releases it.
		rb.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;
		//Assigns Vector3 (spawnPos) the x,y,z values of the position of the current checkpoint
		Vector3 spawnPos = GameMaster.Instance.playerSpawnPoint.transform.position;

		//The player becomes invisible first
		GetComponent<MeshRenderer>().enabled = false;

		//Transfers the player to the current checkpoint		
		transform.position = spawnPos;

		//Starts the respawn process - FinishRespawn()
		StartCoroutine(FinishRespawn());
	}

	//---GameOver---
	//---Called when the player has no more lives---
	IEnumerator GameOver()
	{
		//Send the player away
		Vector3 newPos = new Vector3(100f, 100f, 100f);
		transform.position = newPos;
		
		//Update the static UI text to reflect 'GAME OVER'
		UIManager.Instance.UpdateOpeningText("GAME OVER", true);
		
		//Wait a few seconds to let it sink in
		yield return new WaitForSeconds(3.0f);
		
		//Now we can update the high scores and return to the main menu
		GameMaster.Instance.UpdateScores();

		if (BroadcastGameOverEvent != null)
		{
			BroadcastGameOverEvent();
		}

		// The "Menu" scene must be in the build for this load to work.
		UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
	}

	//---KnockbackPlayer---
	//---Used when the player takes damage---
	void KnockbackPlayer()
	{
		isBeingKnockedBack = true;

		Vector2 knockbackVelocity;

		//Calculate velocity values based on what way the player is facing
		if(playerstate.isFacingRight)
		{
			// With knockbackForce 30, facing right gives velocity (-30, 6), pushing the player
			// away from where he faces and slightly up.
			knockbackVelocity = new Vector2(-1f, 0.2f) * knockbackForce;
		}
		else
		{
			knockbackVelocity = new Vector2(1f, 0.2f) * knockbackForce;
		}

		rb.velocity = knockbackVelocity;

		//Player has recovered and can move again
		Invoke("KnockbackRecovery", knockbackTime);
	}

	//---KnockbackRecovery---
	//---Player is returned to normal state---
	void KnockbackRecovery()
	{
		isBeingKnockedBack = false;
	}

	//---TempInvincibility---
	//---Used to prevent taking tons of damage in one hit---
	IEnumerator TempInvincibility()
	{
		//Start a blink animation
		InvokeRepeating("Blink", .1f, .1f);

		//We need to wait three seconds so that we don't take continual damage
		yield return new WaitForSeconds(3f);

		canTakeDamage = false;

		//End blink and set Mesh Renderer to enabled
		CancelInvoke();
		// Blink may have left the renderer off, so it is forced visible once the blinking stops.
		rend.enabled = true;
		canTakeDamage = true;
	}

	//---Blink---
	void Blink()
	{
		rend.enabled = !rend.enabled;
	}

	//---Change Player Health---
	//---This method is used for all health change instances in the game---//
	public void ChangePlayerHealth(int change)
	{
		// change is signed: negative damages, positive heals. After a death health is 0, so
		// FinishRespawn adding maxPlayerHealth gives 0 + 100 = 100.
		playerHealth = playerHealth + change;

		//This happens second. It is checking to see if we are about to die!
		if(playerHealth <= 0)
		{
			//YOU'RE ABOUT TO DIE!!!
			playerHealth = 0;
			
			//(Player) ChangePlayerLives(-1) means to decrement -1 lives from the player
			ChangePlayerLives(-1);

			if(BroadcastPlayerHealthEvent != null)
			{
				BroadcastPlayerHealthEvent(playerHealth);
			}
			
		}
		else
		{
			// Only damage taken while not invincible starts knockback and invincibility frames.
			// Heals, and damage during those frames, still change health and are broadcast.
			if(canTakeDamage && change < 0)
			{
				canTakeDamage = false;

				KnockbackPlayer();

				StartCoroutine(TempInvincibility());
			}
			
			if(BroadcastPlayerHealthEvent != null)
			{
				BroadcastPlayerHealthEvent(playerHealth);
			}
		}
	}

	//---Change Player Lives---
	public void ChangePlayerLives(int change)
	{
		playerLives = playerLives + change;

		// Lives are clamped at 0. Listeners get the death event before the game-over routine
		// starts, and respawning only happens while lives remain.
		if(playerLives <= 0)
		{
			//You don't get to come back
			playerLives = 0;

			if(BroadcastPlayerDeathEvent != null)
			{
				BroadcastPlayerDeathEvent(playerLives);
			}

			//The player is dead and can no longer use this machine. 
			StartCoroutine(GameOver());
		}
		else
		{
			if(BroadcastPlayerDeathEvent != null)
			{
				BroadcastPlayerDeathEvent(playerLives);
			}

			RespawnPlayer();
		}
	}

	//---ChangePlayerScore---
	//---Simple tally of the score
	public void ChangePlayerScore(int change)
	{
		playerScore += change;
		GameMaster.Instance.savedScore += change;			//FORGIVE THE SINS OF MY YOUTH
		
		if(BroadcastPlayerScoreEvent != null)
		{
			BroadcastPlayerScoreEvent(playerScore);
		}
	}

	//---PurchaseNewWeapon---
	//---Used to purchase a new weapon with the 'score' from the villagers---
	public void PurchaseNewWeapon(int cost, Weapons desiredWeapon)
	{
		Debug.Log("HERE");
		// A cost equal to the score is allowed: score 50, cost 50 leaves 0.
		if(playerScore - cost < 0)
		{
			Debug.Log("Too expensive");
			return;
		}
		else
		{
			//Subtract the cost from our bank account
			playerScore -= cost;

			//Selected weapon is the weapon we just purchased
			selectedWeapon = desiredWeapon;

			Debug.Log("HERE");
		}

		// Reached only after a successful purchase. It needs an ActiveWeapon on this object or a
		// child.
		ActiveWeapon AW = transform.GetComponentInChildren<ActiveWeapon>();
		AW.selectedWeapon = desiredWeapon;
	}
}
