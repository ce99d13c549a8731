using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
	//---Health Meter Stuff---
	//Text of the health meter
	public Text healthText;

	//Color depending on the player's health level
	public Color highHealth;
	public Color medHighHealth;
	public Color medLowHealth;
	public Color lowhealth;
	public Color dangerHealth;

	//----Score Stuff---
	//Text of the score meter
	public Text scoreText;

	//Color depending on the amount of points you have
	public Color normalScore;
	public Color rankedScore;
	public Color highScore;

	//---Heart Stuff---
	public Image heart1;
	public Image heart2;
	public Image heart3;

	//---Opening Text---
	public Text roundText;
	public Text openingText;

	//UIManager singleton instance
	static UIManager ui;

	//Getting the private 'UIManager' static to set to local 'Instance'
	public static UIManager Instance
	{
		get {
				return ui;
			}
	}

	//---Awake---
	//---This is called when the script instance is being loaded.
	void Awake()
	{
		//If the UIManager reference isn't set...
		if (ui == null) 
		{
			//We set it equal to this class instance
			ui = this;
		}
		//Or if it IS set and it doesn't equal this class instance...
		else if (ui != this) 
		{
			//Destroy it.
			Destroy(gameObject); //This script is attached to only one GameObject, so we can destroy needless repeat instances of 
								//it that may originate from a game master.
		}
		Debug.Log("nut shots");
	} 

	//---Start---
	//---Not currently using
	void Start()
	{
	}

	//---OnEnable---
	//---Part of the event system---
	void OnEnable()
	{
		PlayerProperties.BroadcastPlayerHealthEvent += HandlePlayerHealthEvent; 
		PlayerProperties.BroadcastPlayerDeathEvent += HandlePlayerDeathEvent;
		PlayerProperties.BroadcastPlayerScoreEvent += HandlePlayerScoreEvent;
		PlayerProperties.BroadcastGameOverEvent += HandleGameOverEvent;
	}

	//---OnDisable---
	//---Part of the event system---
	void OnDisable()
	{
		PlayerProperties.BroadcastPlayerHealthEvent -= HandlePlayerHealthEvent;
		PlayerProperties.BroadcastPlayerDeathEvent -= HandlePlayerDeathEvent;
		PlayerProperties.BroadcastPlayerScoreEvent -= HandlePlayerScoreEvent;
		PlayerProperties.BroadcastGameOverEvent -= HandleGameOverEvent;
	}

	//---HandlePlayerHealthEvent---
	//---Used for the health meter. Changes color and text based on the health value.
	void HandlePlayerHealthEvent(int health)
	{
		healthText.text = health.ToString();

		if(health >= 90) {
			healthText.color = highHealth;
		}
		else if(health >= 75 && health < 90) {
			healthText.color = medHighHealth;
		}
		else if(health >= 50 && health < 75) {
			healthText.color = medLowHealth;
		}
		else if(health >= 25 && health < 50) {
			healthText.color = lowhealth;
		}
		else {
			healthText.color = dangerHealth;
		}
	}

	//---HandlePlayerDeathEvent---
	//---When the player dies, it enables and disables the corresponding hearts based on one meter each.
	void HandlePlayerDeathEvent(int remainingLives)
	{
		switch(remainingLives)
		{
			case 3:
				heart1.enabled = true;
				heart2.enabled = true;
				heart3.enabled = true;
				break;
			
			case 2:
				heart1.enabled = false;
				heart2.enabled = true;
				heart3.enabled = true;
				break;
				
			case 1:
				heart1.enabled = false;
				heart2.enabled = false;
				heart3.enabled = true;
				break;

			case 0:
				heart1.enabled = false;
				heart2.enabled = false;
				heart3.enabled = false;
				break;			

			default:
				break;
		}
	}

	//---HandlePlayerScoreEvent---
	//---Updates the score text
	void HandlePlayerScoreEvent(int score)
	{
		Debug.Log("THE SCORE GETTING HERE IS EQUAL TO: " + score);
		scoreText.text = score.ToString();
	}

	//---HandleGameOverEvent---
	//---Receives update to call game over. Used primarily for player death.
	void HandleGameOverEvent()
	{
		Debug.Log("Game Over Event - UIManager.cs");
	}

	private string GetScoreType(int score)
	{
		return "normalScore";
	}



	//---Keep in mind this will be overarching - title, credits, etc.---
	//---Opening Text---
	public void UpdateOpeningText(string textName, bool toggle)
	{
		openingText.enabled = toggle;
		openingText.text = textName;
	}

	//---Round Display---
	//---Round 1 of 3, Round 2 of 3, and Round 3 of 3
	public void UpdateRoundDisplay(int roundNum)
	{
		switch(roundNum)
		{
			case 1:
				roundText.text = "Round 1/3";
				break;

			case 2:
				roundText.text = "Round 2/3";
				break;
				
			case 3:
				roundText.text = "Round 3/3";
				break;

			default:
				break;
		}
	}
}
