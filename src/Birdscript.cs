/*
 * Drives the player bird: a Jump press sets an upward velocity and plays a sound, the sprite
 * follows vertical velocity, and the first collision knocks the bird left and ends the game
 * through logic.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class Birdscript : MonoBehaviour
{
    public Rigidbody2D myRigidBody;
    private InputAction jumpAction;
    public bool birdIsAlive = true;
    public AudioSource jumpSound;
    public LogicScript logic;
    public SpriteRenderer mySpriteRenderer;
    public Sprite flap;
    public Sprite unflap;
    
    void Start()
    {
        jumpAction = InputSystem.actions.FindAction("Jump");
    }

    // Update is called once per frame
    void Update()
    {
        // A zero timeScale means PauseMenu has paused, so no flap is taken then.
        if (jumpAction.WasPressedThisFrame() && birdIsAlive && Time.timeScale > 0)
        {
            myRigidBody.linearVelocity = Vector2.up * 5;
            jumpSound.Play();
        }

        if (myRigidBody.linearVelocity.y > 0) mySpriteRenderer.sprite = flap;
        else mySpriteRenderer.sprite = unflap;
    }
    
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Runs game over only once, whatever further collisions follow.
        if (birdIsAlive == true)
        {
            myRigidBody.linearVelocity = Vector2.left * 15;
            logic.GameOver();
            birdIsAlive = false;
        }
    }
}
