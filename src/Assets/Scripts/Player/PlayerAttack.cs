using UnityEngine;
using Spine;
using Spine.Unity;

/// <summary>
/// Starts melee swing animations and tracks whether a swing is playing. It needs SkeletonAnimation,
/// PlayerState and PlayerMovement on the same GameObject.
/// </summary>
public class PlayerAttack : MonoBehaviour
{
	//Used for getting Spine information (animations)
	SkeletonAnimation anim;
	PlayerState playerState;
	PlayerMovement playerMovement;

	//'swing' is the value that will hold the proper swinging to send to the animation state. 
	//It is determined if the player is in character mode A or B in the Start function
	string swing;
	
	//If true, the player will not move his sword.
	public bool isSwinging;

	//The damage 'Fire1' does.
	public int fire1Damage = 1;

	//---Start---
	//---Called right before the first frame---
	void Start()
	{
		//Assign the Skeleton Animation component, primarily used for animations
		anim = GetComponent<SkeletonAnimation>();

		//Assign the Player State Component
		playerState = GetComponent<PlayerState>();

		//Assign the Player Movement Component
		playerMovement = GetComponent<PlayerMovement>();

		//Assigns the value of 'swing', which is a string used to toggle swing animations for the character
		//depending on his playerCharacter variable
		if(GetComponent<PlayerMovement>().playerCharacter == PlayerMovement.PlayerCharacter.playerA)
		{
			// These strings must match animation names in the Spine skeleton data.
			swing = "playeraswing";
		}
		else
		{
			swing = "playerbswing";
		}

		//Used to check when an animation is complete so that we can clear out previous states and title events/actions
		anim.state.Complete += HandleAnimationCompletionEvent;
	}

	//---OnEnable---
	//---Registers the AnimationCompletion event again when this object is back in focus or active (Start registers it first)---
	void OnEnable()
	{
		// OnEnable runs before Start on first activation, while anim is still null, so this check
		// skips it and Start does the first subscription. Later re-enables subscribe again after
		// OnDisable removed the handler.
		if(anim != null)
		{
			anim.state.Complete += HandleAnimationCompletionEvent;
		}
	}

	//---OnDisable---
	//---Unregisters the AnimationCompletion event once this object is no longer in focus or active---
	void OnDisable()
	{
		// Unsubscribing here pairs with OnEnable so the handler is not attached twice after a
		// disable and enable.
		anim.state.Complete -= HandleAnimationCompletionEvent;
	}

	//---HandleAnimationCompletionEvent---
	//---Is called from the AnimationCompletion event script. This will let us know when animations are complete.
	void HandleAnimationCompletionEvent(TrackEntry trackEntry)
	{
		//Other animations may play again once the current one is complete
		playerState.canAnimate = true;

		//This variable is toggled in the CalculateAttackVariables function so that we can set it to false after an animation
		//that contains a hitbox is complete
		isSwinging = false;
	}

	//---Calculate Attack Variables---
	//---Receives information from the Player Input script to determine what kind of attacks to use.
	public void CalculateAttackVariables(bool fire1, bool fire2)
	{
		//Fire1 attacks - Melee
		if(fire1)
		{
			//Keeps other animations from replacing the swing until it is complete
			playerState.canAnimate = false;

			//animName is the name of the swing animation
			string animName = "playerswing";

			//Animation/Hitbox Attack 1
			anim.AnimationName = animName;
			// Stays true until the next Complete event, which also restores canAnimate.
			isSwinging = true;
		}

		//Fire2 attacks - Bomb, Ranged
		if(fire2)
		{
			Debug.Log("Player pressed fire2");
		}
	}
}
