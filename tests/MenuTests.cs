using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Play
{
	static string Sprite(string image) { return Find<Image>(image).sprite.name; }

	static void Restart(int savedMoney)
	{
		PlayerPrefs.SetInt("savedScore", savedMoney);
		Program.Start();
	}

	[Fact]
	public void MainMenuShowsTimeAndMoneyAndFocusWraps()
	{
		Restart(12);
		Assert.Equal(GameMaster.Instance.currentHour.ToString("00"), Find<Text>("Hours").text);
		Assert.Equal("$12", Find<Text>("Money").text);
		Do("up");
		Assert.Equal("exitFocused", Sprite("Exit"));
		Do("down");
		Assert.Equal("startFocused", Sprite("Start"));
		Assert.Equal("exitUnfocused", Sprite("Exit"));
	}

	[Fact]
	public void SetTimeWrapsHoursAndMinutesAndHoldsFocusWhileAnArrowIsDown()
	{
		Do("down", "jump");
		Do("jump", "down");
		Assert.Equal("arrowUpDepressed", Sprite("HoursUp"));
		Assert.Equal("arrowDownUnfocused", Sprite("HoursDown"));
		Do("wait 5");
		Assert.Equal("arrowUpFocused", Sprite("HoursUp"));
		for (int i = 0; i < 25 && Find<Text>("Hours").text != "24"; i++) Do("jump", "wait 5");
		Do("jump", "wait 5");
		Assert.Equal("00", Find<Text>("Hours").text);
		Assert.Equal(0, GameMaster.Instance.currentHour);
		Do("right", "down");
		for (int i = 0; i < 60 && Find<Text>("Minutes").text != "00"; i++) Do("jump", "wait 5");
		Do("jump", "wait 5");
		Assert.Equal("59", Find<Text>("Minutes").text);
		Assert.Equal(59, GameMaster.Instance.currentMinute);
		Do("down", "jump");
		Assert.Equal("startFocused", Sprite("Start"));
	}

	[Fact]
	public void WeaponGridSelectsAndBuysOnlyWhatTheMoneyCovers()
	{
		Restart(7);
		Do("jump", "left");
		Assert.Equal("weaponSelectionFocused", Sprite("goldBat"));
		Assert.Equal(Weapons.goldBat, GameMaster.Instance.selectedWeapon);
		Do("jump");
		Assert.Equal("$7", Find<Text>("Money").text);
		Assert.Equal("weaponSelectionFocused", Sprite("goldBat"));
		Do("left", "jump");
		Assert.Equal("$2", Find<Text>("Money").text);
		Assert.Equal(2, PlayerPrefs.GetInt("savedScore"));
		Assert.Equal(Weapons.steelbBat, GameMaster.Instance.selectedWeapon);
		Assert.Equal("startFocused", Sprite("StartMatch"));
		Do("right", "jump");
		Assert.Equal("startFocused", Sprite("Start"));
	}

	[Theory]
	[InlineData(5, "NightArena", "wait 1", PlayerMovement.PlayerCharacter.playerA)]
	[InlineData(6, "DayArena", "down", PlayerMovement.PlayerCharacter.playerB)]
	[InlineData(17, "DayArena", "wait 1", PlayerMovement.PlayerCharacter.playerA)]
	[InlineData(18, "NightArena", "down", PlayerMovement.PlayerCharacter.playerB)]
	public void StartLoadsTheArenaOfTheHourWithTheCharacterOfTheWeapon(int hour, string arena, string move, PlayerMovement.PlayerCharacter character)
	{
		Restart(15);
		GameMaster.Instance.SetTime(hour, 0);
		Do("jump", move, "jump");
		Do("jump");
		Weapons bought = move == "down" ? Weapons.copperSword : Weapons.brewersBat;
		Assert.Equal(arena, SceneManager.GetActiveScene().name);
		Assert.Equal(character, Find<PlayerMovement>("Player").playerCharacter);
		Assert.Equal(bought, Find<PlayerProperties>("Player").weaponProperty);
	}

	[Fact]
	public void ExitQuits()
	{
		Do("up", "jump");
		Assert.True(Program.quit);
	}
}
