using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Spine.Unity;
using Xunit;

//The example's arena, reached from the menu as in a match
public abstract class Arena : Play
{
	protected readonly PlayerState state;
	protected readonly Rigidbody2D body;
	protected readonly SkeletonAnimation anim;

	protected Arena()
	{
		SceneManager.LoadScene("DayArena");
		Engine.Frame();
		Engine.Frame();
		state = Find<PlayerState>("Player");
		body = state.GetComponent<Rigidbody2D>();
		anim = state.GetComponent<SkeletonAnimation>();
	}
}

public class ArenaTests : Arena
{
	string[] EnabledGroups()
	{
		return new[] { "Idle", "Running", "Jumping", "Crouching" }.Where(g => state.transform.Find("ColliderGroups/ColliderGroup_" + g).GetComponent<Collider2D>().enabled).ToArray();
	}

	[Fact]
	public void RunTurnsAndMovesAtMovementSpeedAndAnalogDrivesWhenDigitalIsIdle()
	{
		Hold("MovementHorizontal", 1f);
		Assert.Equal(PlayerState.MovementState.running, state.movementState);
		Assert.Equal("playerrun", anim.AnimationName);
		Assert.Equal(20f, body.velocity.x);
		Assert.Equal(new[] { "Running" }, EnabledGroups());
		Hold("MovementHorizontal", -1f);
		Assert.False(state.isFacingRight);
		Assert.Equal(-1f, state.transform.localScale.x);
		Assert.Equal(-20f, body.velocity.x);
		Input.SetAxis("MovementHorizontal", 0f);
		Hold("MovementHorizontalAnalog", 0.5f);
		Assert.True(state.isFacingRight);
		Assert.Equal(10f, body.velocity.x);
		Input.SetAxis("MovementHorizontalAnalog", 0f);
		Hold("MovementVerticalAnalog", 1f);
		Assert.Equal(PlayerState.MovementState.crouching, state.movementState);
		Input.SetAxis("MovementVerticalAnalog", 0f);
		Do("wait 1");
		Assert.Equal(PlayerState.MovementState.idle, state.movementState);
		Assert.Equal("playeridle", anim.AnimationName);
	}

	[Fact]
	public void CrouchDucksWithoutSidewaysSpeed()
	{
		Input.SetAxis("MovementHorizontal", 1f);
		Hold("MovementVertical", -1f, 5);
		Assert.Equal(PlayerState.MovementState.crouching, state.movementState);
		Assert.Equal("playerduck", anim.AnimationName);
		Assert.Equal(0f, body.velocity.x);
		Assert.Equal(0f, state.transform.position.x);
		Assert.Equal(new[] { "Crouching" }, EnabledGroups());
	}

	[Fact]
	public void JumpThenOneJumpInTheAirThenLandAndJumpAgain()
	{
		Input.PressButton("Jump");
		Engine.Frame();
		Assert.Equal(25f, body.velocity.y);
		Engine.Frame();
		Input.PressButton("Jump");
		Engine.Frame();
		Assert.Equal(25f, body.velocity.y);
		Assert.Equal(PlayerState.MovementState.jumping, state.movementState);
		Assert.Equal("playerjump", anim.AnimationName);
		Assert.Equal(new[] { "Jumping" }, EnabledGroups());
		Input.PressButton("Jump");
		Engine.Frame();
		Assert.True(body.velocity.y < 25f);
		Do("wait 80");
		Assert.Equal(0f, state.transform.position.y, 3);
		Assert.Equal(new[] { "Idle" }, EnabledGroups());
		Input.PressButton("Jump");
		Engine.Frame();
		Assert.Equal(25f, body.velocity.y);
	}

	[Fact]
	public void DownJumpDropsThroughThePlatformOntoTheGround()
	{
		Do("right 10", "jump", "wait 40");
		Assert.Equal(3f, state.transform.position.y, 3);
		Assert.True(state.canFallThrough);
		Do("jump", "wait 40");
		Assert.Equal(3f, state.transform.position.y, 3);
		Do("down+jump", "wait 40");
		Assert.Equal(0f, state.transform.position.y, 3);
		Assert.False(state.canFallThrough);
	}

	[Fact]
	public void SwingHoldsItsAnimationAndFacingUntilCompleteAndFire2AndMenuAreLogged()
	{
		//Disabled and enabled again, the attack still hears when the swing completes
		PlayerAttack attack = state.GetComponent<PlayerAttack>();
		attack.enabled = false;
		attack.enabled = true;
		Do("fire1");
		Assert.Equal("playerswing", anim.AnimationName);
		Hold("MovementHorizontal", -1f, 10);
		Assert.Equal("playerswing", anim.AnimationName);
		Assert.True(state.isFacingRight);
		Hold("MovementHorizontal", -1f, 15);
		Assert.Equal("playerrun", anim.AnimationName);
		Assert.False(state.isFacingRight);
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Do("fire2", "menu");
		Console.SetOut(console);
		Assert.Contains("Player pressed fire2", log.ToString());
		Assert.Contains("The player has pressed the 'Menu' button", log.ToString());
	}

	[Fact]
	public void WeaponHitLowersEnemyHealthUntilItIsGone()
	{
		Do("left 20");
		Assert.Equal(1, Find<BombarderEnemy>("Enemy").health);
		Do("right 20");
		Assert.Null(Find<BombarderEnemy>("Enemy"));
	}
}
