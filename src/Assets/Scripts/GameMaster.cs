using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMaster : MonoBehaviour 
{
	//The money saved between matches - used for weapon purchases in the menu
	public int savedScore;

	//Chosen in the menu, read by the arena's player (PlayerProperties and PlayerMovement)
	public Weapons selectedWeapon;
	public PlayerMovement.PlayerCharacter playerCharacter;

	//The time set in the menu - decides the arena
	public int currentHour;
	public int currentMinute;

	//Where the player respawns
	public GameObject playerSpawnPoint;

	//Name of the arena scene that LoadLevel loads
	string arena;

	//Key of the saved money in the player prefs
	string savedScoreKey = "savedScore";

	//GameMaster singleton instance
	static GameMaster gm;

	//Getting the private 'GameMaster' static to set to local 'Instance'
	public static GameMaster Instance
	{
		get {
				return gm;
			}
	}

	//---Awake---
	//---The first GameMaster is kept between scenes; a repeat hands over its spawn point and goes
	void Awake()
	{
		if (gm == null) 
		{
			gm = this;
			DontDestroyOnLoad(gameObject);
			savedScore = PlayerPrefs.GetInt(savedScoreKey);
		}
		else if (gm != this) 
		{
			gm.playerSpawnPoint = playerSpawnPoint;
			Destroy(gameObject);
		}
	}

	//---SetTime---
	public void SetTime(int hour, int minute)
	{
		currentHour = hour;
		currentMinute = minute;
	}

	//---UpdateScores---
	//---Saves the money---
	public void UpdateScores()
	{
		PlayerPrefs.SetInt(savedScoreKey, savedScore);
	}

	//---SetWeapon---
	//---The weapon grid's index is the weapon---
	public void SetWeapon(int weaponIndex)
	{
		selectedWeapon = (Weapons)weaponIndex;
	}

	//---DetermineArena---
	//---Day from 6 to 17 o'clock, night otherwise---
	public void DetermineArena()
	{
		if(currentHour >= 6 && currentHour <= 17)
		{
			arena = "DayArena";
		}
		else
		{
			arena = "NightArena";
		}
	}

	//---DeterminePlayerChar---
	//---Blades are used by player B, everything else by player A---
	public void DeterminePlayerChar()
	{
		switch(selectedWeapon)
		{
			case Weapons.copperSword:
			case Weapons.ancientAxe:
			case Weapons.sanguineSword:
			case Weapons.excaliber:
				playerCharacter = PlayerMovement.PlayerCharacter.playerB;
				break;

			default:
				playerCharacter = PlayerMovement.PlayerCharacter.playerA;
				break;
		}
	}

	//---LoadLevel---
	public void LoadLevel()
	{
		SceneManager.LoadScene(arena);
	}
}
