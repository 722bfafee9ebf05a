using UnityEngine;

/// <summary>
/// The first-person controller. It moves the player through its CharacterController with
/// W/A/S/D or the arrows, runs while LeftShift is held and jumps with Space, and keeps the
/// flags that CharacterAnimation and FPSSoundController read. crouch and prone slow it down.
/// </summary>
[RequireComponent(typeof(CharacterController))]
[System.Serializable]
public class FPScontroller : MonoBehaviour
{
	public float walkSpeed = 6.0f;
	public float runSpeed = 10.0f;
	public float crouchSpeed = 3.0f;
	public float proneSpeed = 1.5f;
	public float jumpSpeed = 6.0f;
	public float gravity = 20.0f;

	public bool canControl = true;
	public bool grounded;
	public bool crouch;
	public bool prone;
	public bool Walking;
	public bool Running;

	private CharacterController controller;
	private Vector3 velocity;

	void Awake ()
	{
		controller = GetComponent<CharacterController>();
	}

	void Update ()
	{
		Vector3 input = Vector3.zero;
		if (canControl)
		{
			if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow)) input.z += 1;
			if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow)) input.z -= 1;
			if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow)) input.x += 1;
			if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow)) input.x -= 1;
		}

		Walking = input != Vector3.zero;
		Running = Walking && canControl && Input.GetKey(KeyCode.LeftShift) && !crouch && !prone;

		float speed = prone ? proneSpeed : crouch ? crouchSpeed : Running ? runSpeed : walkSpeed;
		Vector3 move = transform.rotation * input.normalized * speed;

		if (grounded)
		{
			velocity.y = 0;
			if (canControl && Input.GetKey(KeyCode.Space) && !crouch && !prone)
				velocity.y = jumpSpeed;
		}
		velocity.y -= gravity * Time.deltaTime;

		controller.Move(new Vector3(move.x, velocity.y, move.z) * Time.deltaTime);
		grounded = controller.isGrounded;
	}
}
