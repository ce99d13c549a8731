/*
 * Polls Unity input every frame and hands it to the movement and attack components on this object,
 * only while the player state permits input.
 */
using UnityEngine;

public class PlayerInput : MonoBehaviour
{
    private PlayerState playerState;
    private PlayerMovement playerMovement;
    private PlayerAttack playerAttack;

    void Awake()
    {
        playerState = GetComponent<PlayerState>();
        playerMovement = GetComponent<PlayerMovement>();
        playerAttack = GetComponent<PlayerAttack>();
    }

    void Update()
    {
        // Skipping input leaves the movement component's stored velocity untouched, so its
        // FixedUpdate keeps reapplying the last value.
        if (playerState.canInput)
        {
            SendPlayerMovement();
            SendPlayerAttack();

            if (Input.GetButtonDown("Menu"))
            {
                PauseMenu();
            }
        }
    }

    void SendPlayerMovement()
    {
        // Both digital and analog axes are passed, and movement uses the analog pair only when
        // both digital values are zero.
        playerMovement.CalculateMovementVariables(
        Input.GetAxis("MovementHorizontal"),
        Input.GetAxis("MovementVertical"),
        Input.GetButtonDown("Jump"),
        Input.GetAxis("MovementHorizontalAnalog"),
        Input.GetAxis("MovementVerticalAnalog")
        );
    }

    void SendPlayerAttack()
    {
        playerAttack.CalculateAttackVariables(Input.GetButtonDown("Fire1"), Input.GetButtonDown("Fire2"));
    }

    void PauseMenu()
    {
        Debug.Log("The player has pressed the 'Menu' button");
    }
}
