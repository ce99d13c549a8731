using UnityEngine;
using Spine;

public class PlayerState : MonoBehaviour {
	//'ActivityState' is for active/death
	public enum ActivityState { active, dead };
	public ActivityState activityState;
	
	//'MovementState' is for idle, running, jumping, crouching, hit, and dying.
	public enum MovementState {idle, running, jumping, crouching, hit, dead};
	public MovementState movementState;

	//Used for input switches
	public bool canInput = true;
	public bool canMove = true;
	public bool canAttack = true;
	public bool canJump = true;
	public bool canCrouch = true;
	public bool canAnimate = true;
	public bool canFallThrough;
	public bool isAttacking;

	//Part of method to determine if the player is facing left or right. True is right, false is left.
	public bool isFacingRight = true;

	//Figures out if the player is close to the ground or not. Used to prevent jump spam.
	public float groundCheckRadius = .2f;

	//Transform for the player groundcheck - determines if the player is close to the ground or not
	public Transform groundCheck;
	public LayerMask whatIsGround;

	//When the player touches the ground, isGrounded = true
	bool isGrounded;

	//Used for the switch statement - Not being used.
	string animation = "idle";

	public Transform colliderGroupIdle;
	public Transform colliderGroupRunning;
	public Transform colliderGroupJumping;
	public Transform colliderGroupCrouching;

	private Collider2D[] idleColliders;
	private Collider2D[] runningColliders;
	private Collider2D[] jumpingColliders;
	private Collider2D[] crouchingColliders;

	//Used for getting Spine information (animations)
	PlayerState playerState;
	Spine.Unity.SkeletonAnimation anim;

	//'jump' is the value that will hold the proper jumping to send to the animation state. 
	//It is determined if the player is in character mode A or B in the Start function
	string jump;	

	//---IsGrounded---
	//---Used as a method to check if the character is on the ground. Used in Movement scipt to prevent jump spam.
	public bool IsGrounded
	{
		get {return isGrounded;}
	}

	//---Awake---
	//---Called when the object is first instantiated---
	void Awake()
	{
		//Assign the Skeleton Animation component, primarily used for animations
		anim = GetComponent<Spine.Unity.SkeletonAnimation>();
		
		//Assign the Player State Component
		playerState = GetComponent<PlayerState>();
	}

	//---Start---
	//---Called immediately before the first frame---
	void Start () 
	{
		//Assigns the value of 'jump', which is a string used to toggle jump animations for the character
		//depending on his playerCharacter variable
		if(GetComponent<PlayerMovement>().playerCharacter == PlayerMovement.PlayerCharacter.playerA)
		{
			jump = "playerajump";
		}
		else
		{
			jump = "playerbjump";
		}

		//IF the groundCheck reference ISN'T set
		if(!groundCheck)
		{
			//ASSIGN THE GROUNDCHECK
			groundCheck = transform.FindChild("GroundCheck");
		}

		//This grabs the value of the collider groups from the prefab by specifying a path to the collider
		if(!colliderGroupIdle)
		{
			colliderGroupIdle = transform.Find("ColliderGroups/ColliderGroup_Idle");
		}

		if(!colliderGroupRunning)
		{
			colliderGroupRunning = transform.Find("ColliderGroups/ColliderGroup_Running");
		}

		if(!colliderGroupJumping)
		{
			colliderGroupJumping = transform.Find("ColliderGroups/ColliderGroup_Jumping");
		}
		
		if(!colliderGroupCrouching)
		{
			colliderGroupCrouching = transform.Find("ColliderGroups/ColliderGroup_Crouching");
		}

		//Assigns all child colliders in the ColliderGroup_Idle to the array
		idleColliders = colliderGroupIdle.GetComponents<Collider2D>();
		runningColliders = colliderGroupRunning.GetComponents<Collider2D>();
		jumpingColliders = colliderGroupJumping.GetComponents<Collider2D>();
		crouchingColliders = colliderGroupCrouching.GetComponents<Collider2D>();

		//Start game by disabling all collider groups (we want them all to be turned off at the start)
		ToggleAllColliderGroups(false);

		//Toggle to the correct collider group (this is a toggle - the collider groups actually ON/OFF happens above)
		ToggleColliderGroups(movementState, true);
	}
	
	//---FixedUpdate---
	void FixedUpdate()
	{
		//RETURNS TRUE IF THE PLAYER IS WITHIN 0.2f (groundCheckRadius'S VALUE) OF THE GROUND. NEEDED FOR JUMP INPUT CONTROL
		isGrounded = Physics2D.OverlapCircle(groundCheck.position, groundCheckRadius, whatIsGround);

		//WHEN THE PLAYER IS ON THE GROUND
		if(isGrounded)
		{
			//UPDATE THE CANJUMP VALUE TO TRUE SO THE PLAYER CAN JUMP AGAIN
			canJump = true;
		}
		//If we are NOT on the ground, let us play the jump animation
		else
		{
			if(canAnimate)
			{
				anim.AnimationName = "playerjump";
			}

			playerState.ChangeMovementState(PlayerState.MovementState.jumping);
		}
	}

    //---ToggleColliderGroups---
	//---Toggles the collider group that's being passed in
    private void ToggleColliderGroups(MovementState colliderMovementState, bool toggle)
    {
        switch (colliderMovementState)
        {
            case MovementState.idle:
                foreach (Collider2D col in idleColliders)
                {
                    col.enabled = toggle;
                }
                break;

            case MovementState.running:
                foreach (Collider2D col in runningColliders)
                {
                    col.enabled = toggle;
                }
                break;

            case MovementState.jumping:
                foreach (Collider2D col in jumpingColliders)
                {
                    col.enabled = toggle;
                }
                break;

            case MovementState.crouching:
                foreach (Collider2D col in crouchingColliders)
                {
                    col.enabled = toggle;
                }
                break;

            default:
                Debug.LogError("ERROR - 'PlayerState.cs/void ToggleColliderGroups(MovementState, bool)' - switch has reached default condition");
                break;
        }
    }

	//---ToggleAllColliderGroups---
	//---Toggles all collider groups on or off---
    private void ToggleAllColliderGroups(bool toggle)
    {
        foreach (Collider2D col in idleColliders)
        {
            col.enabled = toggle;
        }

        foreach (Collider2D col in runningColliders)
        {
            col.enabled = toggle;
        }

        foreach (Collider2D col in jumpingColliders)
        {
            col.enabled = toggle;
        }

        foreach (Collider2D col in crouchingColliders)
        {
            col.enabled = toggle;
        }
    }
	
	//---Character Flip---
	//---Used to make the player character face right or left---
	public void Flip()
	{
		//Finds the local scale of the player's transform
		Vector3 theLocalScale = transform.localScale;

		//Scales the player's x direction based on the multiplier
		theLocalScale.x *= -1;

		//Applies this all back to the transform of the player
		transform.localScale = theLocalScale;

		//Keeps track of the direction the player is facing
		isFacingRight = !isFacingRight;
	}
	
	//---ChangeActivityState---
	//---The switch statement determines what type of animations can be used based on the player's current active state
	//It checks to see what the current state is to make sure the player is allowed to enter the 'dead' state
	public void ChangeActivityState(ActivityState newActivityState){
		//I.E. we are trying to set the state equal the current state.
		if(newActivityState == activityState){
			 return;
		}

		switch(newActivityState){
			case ActivityState.active:
				break;
			case ActivityState.dead:
				break;
			default:
				break;
		}
	}

	//---ChangeMovementState---
	//---A case statement that checks the values idle, running, jumping, hit, and dead--------------
	public void ChangeMovementState(MovementState newMovementState)
	{
		if(activityState == ActivityState.active)
		{
			//If we are trying to set the state equal the current state.
			if(newMovementState == movementState){
				return;
			}

			ToggleColliderGroups(movementState, false);
			ToggleColliderGroups(newMovementState, true);

			switch(movementState)
			{
				case MovementState.idle:
				break;

				case MovementState.running:
				break;

				case MovementState.jumping:
				break;

				case MovementState.crouching:
				break;

				case MovementState.dead:
				break;

				default:
				break;
			}

			movementState = newMovementState;
		}
	}
}
