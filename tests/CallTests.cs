using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

//The calls the rest of the game makes, on the objects of the example's arena
public class CallTests : Arena
{
	readonly PlayerProperties props;
	readonly UIManager ui;

	public CallTests()
	{
		props = Find<PlayerProperties>("Player");
		ui = Find<UIManager>("HUD");
	}

	[Fact]
	public void DamageShowsHealthBandAndKnocksBackOnlyOnceWhileBlinking()
	{
		Hold("MovementHorizontal", -1f);
		Input.SetAxis("MovementHorizontal", 0f);
		Do("wait 1");
		props.ChangePlayerHealth(-10);
		Assert.Equal(new Vector2(30f, 6f).ToString(), body.velocity.ToString());
		Assert.True(props.isBeingKnockedBack);
		Do("wait 10");
		Assert.False(props.isBeingKnockedBack);
		foreach ((int health, Color color) in new[] { (75, ui.medHighHealth), (74, ui.medLowHealth), (50, ui.medLowHealth), (49, ui.lowhealth), (25, ui.lowhealth), (24, ui.dangerHealth), (90, ui.highHealth) })
		{
			props.ChangePlayerHealth(health - props.playerHealth);
			Assert.Equal(health.ToString(), Find<Text>("Health").text);
			Assert.Equal(color, Find<Text>("Health").color);
			Assert.False(props.isBeingKnockedBack);
		}
		Do("wait 150");
		Assert.True(state.GetComponent<MeshRenderer>().enabled);
		Assert.True(props.canTakeDamage);
	}

	[Fact]
	public void DeathCostsALifeAndRespawnsThenTheLastLifeEndsTheGame()
	{
		bool gameOver = false;
		PlayerProperties.GameOverEvent raised = () => gameOver = true;
		Do("right 10");
		props.ChangePlayerHealth(-100);
		Assert.Equal(2, props.playerLives);
		Assert.Equal(new[] { false, true, true }, new[] { "Heart1", "Heart2", "Heart3" }.Select(h => Find<Image>(h).enabled));
		Assert.Equal(0f, state.transform.position.x);
		Assert.False(state.GetComponent<MeshRenderer>().enabled);
		Do("wait 30");
		Assert.Equal(0f, state.transform.position.y);
		Do("wait 70");
		Assert.Equal(100, props.playerHealth);
		Assert.True(props.canTakeDamage);
		Assert.Equal(RigidbodyConstraints2D.FreezeRotation, body.constraints);
		props.ChangePlayerScore(3);
		props.playerLives = 1;
		PlayerProperties.BroadcastGameOverEvent += raised;
		props.ChangePlayerHealth(-100);
		Assert.Equal("GAME OVER", Find<Text>("Opening").text);
		Assert.DoesNotContain(new[] { "Heart1", "Heart2", "Heart3" }, h => Find<Image>(h).enabled);
		Do("wait 150");
		PlayerProperties.BroadcastGameOverEvent -= raised;
		Assert.True(gameOver);
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
		Assert.Equal(3, PlayerPrefs.GetInt("savedScore"));
		Assert.Equal("$3", Find<Text>("Money").text);
	}

	[Fact]
	public void ScoreShowsAndAddsToTheSavedMoney()
	{
		props.ChangePlayerScore(5);
		Assert.Equal("5", Find<Text>("Score").text);
		Assert.Equal(5, GameMaster.Instance.savedScore);
	}

	[Fact]
	public void PurchaseNeedsTheCostAndArmsThePlayer()
	{
		props.ChangePlayerScore(10);
		props.PurchaseNewWeapon(15, Weapons.excaliber);
		Assert.Equal(10, props.playerScore);
		Assert.Equal(Weapons.brewersBat, props.weaponProperty);
		props.PurchaseNewWeapon(10, Weapons.goldBat);
		Assert.Equal(0, props.playerScore);
		Assert.Equal(Weapons.goldBat, props.weaponProperty);
		Assert.Equal(Weapons.goldBat, Find<ActiveWeapon>("Weapon").selectedWeapon);
	}

	[Fact]
	public void RoundAndOpeningTextsShow()
	{
		ui.UpdateRoundDisplay(2);
		ui.UpdateOpeningText("FIGHT", true);
		Assert.Contains("Round: \"Round 2/3\"", Program.Screen());
		Assert.Contains("Opening: \"FIGHT\"", Program.Screen());
		ui.UpdateOpeningText("FIGHT", false);
		Assert.DoesNotContain("FIGHT", Program.Screen());
	}

	[Fact]
	public void HighScoresAreAppendedToTheXmlAndOnlyAHigherOneIsChecked()
	{
		Save save = Find<Save>("Save");
		save.CheckScore("Ann", 0);
		save.CheckScore("Bob", 12);
		save.SaveScore("Cy", 3);
		string[] saved = XDocument.Load("Assets/Resources/HiScores.xml").Root.Elements("PlayerInfo").Select(p => p.Element("Name").Value + p.Element("Score").Value).ToArray();
		Assert.Equal(new[] { "Bob12", "Cy3" }, saved);
		Assert.Equal("Cy", save.GetScores().name);
		Assert.Equal(3, save.GetScores().score);
		SceneManager.LoadScene("DayArena");
		Do("wait 1");
		Assert.Equal(3, save.GetScores().score);
	}
}
