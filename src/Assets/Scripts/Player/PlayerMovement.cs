using UnityEngine;
using Spine;

public class PlayerMovement : MonoBehaviour
{
	//Used for the player to switch between control schemes
	public enum PlayerCharacter { playerA, playerB };
	public PlayerCharacter playerCharacter;

	//Used as a reference to the RigidBody2D
	Rigidbody2D rb;
	PlayerProperties playerProperties;
	PlayerState playerState;
	PlayerAttack playerAttack;
	Spine.Unity.SkeletonAnimation anim;

	//Strings that hold the character's animation name based on the control scheme
	//They're used to minimize string duplication in FixedUpdate
	string idle;
	string run;
	string crouch;

	//Basic movement variables
	public float movementSpeed = 20f;
	public float jumpSpeed = 25f;
	public float doubleJumpSpeed = 25f;
	public float fallThroughForce = 25f;

	//Basic vector2 initializer
	Vector2 velocity = Vector2.zero;

	//True while the player is holding down
	bool isCrouching;

	void Awake()
	{
		//The character chosen in the menu (see GameMaster script)
		playerCharacter = GameMaster.Instance.playerCharacter;

		//Assign the RigidBody2D
		rb = GetComponent<Rigidbody2D>();

		//Assign the PlayerProperties script
		playerProperties = GetComponent<PlayerProperties>();

		//Assign the PlayerState script
		playerState = GetComponent<PlayerState>();

		//Assign the Skeleton Animation component, used for animations
		anim = GetComponent<Spine.Unity.SkeletonAnimation>();
		
		//Assigns the value of 'idle', 'run', and 'crouch', which are strings used to assign the correct animation 
		//to the skeleton animation component
		if (playerCharacter == PlayerCharacter.playerA)
		{
			idle = "playeraidle";
			run = "playerarun";
			crouch = "playeraduck";
		}

		//Switching the string names to the designations used by playerB (player character B)
		if (playerCharacter == PlayerCharacter.playerB)
		{
			idle = "playerbidle";
			run = "playerbrun";
			crouch = "playerbduck";
		}

		//Assign the PlayerAttack script
		playerAttack = GetComponent<PlayerAttack>();
	}

	void FixedUpdate()
	{
		//All RigidBody2D movement is performed through this vector field
		rb.velocity = velocity;
	}

	//Restores collision between the ground layer and the player
	public void ResetFallThroughCollision()
	{
		Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Ground"), 8, false);
	}

	//---Calculate Movement Variables---
	//---Receives information from the Player Input script to determine what kind of physics to project onto the player.
	public void CalculateMovementVariables(float horizontalDirection, float verticalDirection, bool jump, float horizontalDirectionAnalog, float verticalDirectionAnalog)
	{
		//Basic vector2 initializer in the event there's an attack and the player is locked out of movement
		velocity = rb.velocity;

		//---PLAYER MOVEMENT---
		//If the player is in a knockback state, they won't be able to move (see PlayerProperties script)
		if(!playerProperties.isBeingKnockedBack)
		{
			//If the player is using an analog controller, use this to switch values
			if(horizontalDirection == 0 && verticalDirection == 0)
			{
				horizontalDirection = horizontalDirectionAnalog;
				verticalDirection = -1 * verticalDirectionAnalog;
			}

			//Flips the character if he's moving in a direction he isn't facing (prevents flipping while attacking)
			if (horizontalDirection > 0 && !playerState.isFacingRight && !playerAttack.isSwinging) 
			{
				playerState.Flip();
			}
			
			else if (horizontalDirection < 0 && playerState.isFacingRight && !playerAttack.isSwinging) 
			{
				playerState.Flip();
			}

			//Crouch controls
			if (verticalDirection < 0)
			{
				isCrouching = true;
			}
			else
			{
				isCrouching = false;
			}

			//If a player's 'state' has this Boolean set to false, he won't be able to move
			if (playerState.canMove) 
			{
				velocity = new Vector2((horizontalDirection * movementSpeed), rb.velocity.y);
			}

			//If the player is in the ground state...
			if (playerState.IsGrounded) 
			{
				//If the player is moving left/right...
				if (horizontalDirection != 0) 
				{
					//If the player is not swinging a melee attack, play the running animation
					if(!playerAttack.isSwinging)
					{
						anim.AnimationName = "playerrun";
					}

					//Change the movement state to running
					playerState.ChangeMovementState(PlayerState.MovementState.running);
				}
				//else we check to see if the player is not moving
				else if(horizontalDirection == 0)
				{
					//If the player is not swinging a melee attack, play the idle animation
					if(!playerAttack.isSwinging)
					{
						anim.AnimationName = "playeridle";
					}

					//Change the movement state to idle
					playerState.ChangeMovementState(PlayerState.MovementState.idle);
				}

				//JUMP ACTIONS - jump input recognized
				if (playerState.canJump && jump) 
				{
					//Check to see if the player can drop through the floor
					if(playerState.canFallThrough && playerState.canCrouch && isCrouching)
					{
						//Negate collision from the groud
						Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Ground"), 8, true);

						//Drop through the floor
						velocity = Vector2.down * fallThroughForce;
					}
					//otherwise jump like normal
					else
					{
						//Update velocity and RigidBody2D
						velocity.y = jumpSpeed;
						rb.velocity = velocity;
					}
					
				}
				//CROUCH ACTIONS - crouch input recognized
				else if (playerState.canCrouch && isCrouching)
				{
					playerState.ChangeMovementState(PlayerState.MovementState.crouching);

					if(!playerAttack.isSwinging)
					{
						anim.AnimationName = "playerduck";
					}

					velocity.x = 0;
				}
			}
			//JUMP ACTIONS - jump input recognized, but the player is already in the air from one jump
			else if (playerState.canJump && jump) 
			{
				//Update velocity and RigidBody2D
				velocity.y = doubleJumpSpeed;
				rb.velocity = velocity;

				playerState.canJump = false;
			}
		}		
	}
}
