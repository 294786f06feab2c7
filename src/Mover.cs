/*
 * Drives a CharacterController with tank controls: the horizontal axis turns the object, the
 * vertical axis moves it forward or back, and Jump lifts it off the ground.
 */
using UnityEngine;

public class Mover : MonoBehaviour 
{
	CharacterController controller;
	 
	float speed = 6.0f;
	float jumpSpeed = 8.0f;
	float turnSpeed = 60.0f;
	float gravity = 20.0f;
	Vector3 moveDirection = Vector3.zero;
   
	
	// Use this for initialization
	void Start () 
	{
		controller = GetComponent<CharacterController>();
	}
	
	// Update called once per frame
	void Update()
	{
        float turn = Input.GetAxis("Horizontal");
        transform.Rotate(0, turn * turnSpeed * Time.deltaTime, 0);
        // Input only sets the velocity while grounded, so turning still works in the air but
        // forward speed is kept from the moment of leaving the ground.
        if (controller.isGrounded)
        {

            moveDirection = gameObject.transform.forward * Input.GetAxis("Vertical") * speed;//controlling player

            if (Input.GetButton("Jump"))     //jumping
            {
                moveDirection.y = jumpSpeed;

            }
        }
        // Gravity is subtracted every frame, even when grounded; with jumpSpeed 8 and gravity 20 a
        // jump rises for about 0.4 seconds.
        moveDirection.y = moveDirection.y - (gravity * Time.deltaTime);
        controller.Move(moveDirection * Time.deltaTime);// applying gravity
	}
}
