/*
 * Compares the player's current score with the best one kept in PlayerPrefs. If the new score is
 * higher, it is appended to an XML list and stored as the new best, and GetScores reads that best
 * name and score back. Start reads PlayerProperties.props, so the player's Awake must already have
 * run.
 */
using UnityEngine;
using System.Xml.Linq;

public class Save : MonoBehaviour {

	private string saveFile = "Assets/Resources/HiScores.xml";
	private string highScoreKeyName = "scoreKeyName";
	private string highScoreKey = "scoreKey";

	// Use this for initialization
	void Start () 
	{
		int score = PlayerProperties.props.playerScore;
		CheckScore("Test", score);

		PlayerScoreInfo scoreInfo = GetScores();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void CheckScore(string name, int score)
	{

		// GetInt gives 0 when no best is stored yet, so any positive score is saved the first
		// time.
		int oldScore = PlayerPrefs.GetInt(highScoreKey);

		if(score > oldScore)
		{
			SaveScore(name, score);
		}
	}

	public void SaveScore(string name, int score)
	{
		//save player score
		XDocument saveGame = XDocument.Load(saveFile);
		// The file must already hold a root "Scores" element to add the new entry under.
		XElement scoresElement = saveGame.Element("Scores");
		
		scoresElement.Add(new XElement("PlayerInfo"
		                  , new XElement("Name", name)
		                  , new XElement("Score", score)));
		
		
		saveGame.Save(saveFile);

		PlayerPrefs.SetInt(highScoreKey, score);
		PlayerPrefs.SetString(highScoreKeyName, name);
	}

	public PlayerScoreInfo GetScores()
	{

		PlayerScoreInfo scoreInfo = new PlayerScoreInfo();
		scoreInfo.name = PlayerPrefs.GetString(highScoreKeyName);
		scoreInfo.score = PlayerPrefs.GetInt(highScoreKey);

		return scoreInfo;
	}

}
public class PlayerScoreInfo{
	public string name;
	public int score;
}
