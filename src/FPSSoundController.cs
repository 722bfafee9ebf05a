/*
 * Plays a random walkSounds clip on the object's second AudioSource at intervals set by movement
 * state, read from FPScontroller every physics step; nothing plays while prone.
 */
using UnityEngine;

// ******** Sound System ******** //

[RequireComponent(typeof(AudioSource))]
[System.Serializable]
public class FPSSoundController : MonoBehaviour 
{
	public AudioClip[] walkSounds;

	public float walkStepLength = 0.45f;
	public float runStepLenght = 0.38f;
	public float crouchStepLenght = 0.38f;
	
	CharacterController controller;
	FPScontroller motor;

	/// <summary>
	/// Starting at -10 lets the first step sound play at once.
	/// </summary>
	float lastStep = -10;
	float StepLenght;

	public AudioSource audio1;
	
	// ************************************************** //
	
	public virtual void Awake() 
	{	
		Component[] aSources = GetComponents(typeof(AudioSource));

		// Needs at least two AudioSource components; with fewer, this index throws.
		audio1 = (AudioSource)aSources[1];
		
		StepLenght = walkStepLength; 

		controller = (CharacterController)GetComponent(typeof(CharacterController));
		motor = (FPScontroller)GetComponent(typeof(FPScontroller));
	}

	// ************************************************** //
	
	public virtual void FixedUpdate () 
	{
		if (motor.prone)
			return;
				
		// The interval is set after PlayStepSounds, so the first step at a new gait uses the
		// previous interval; crouched checks run last and win.
		if (motor.Walking && motor.grounded && !motor.crouch && !motor.Running)
		{
			PlayStepSounds();
			StepLenght = walkStepLength;
		}
		if (motor.Running && motor.grounded)
		{
			PlayStepSounds();
			StepLenght = runStepLenght;
		}
		if (motor.Walking && motor.crouch && motor.grounded)
		{
			PlayStepSounds();
			StepLenght = crouchStepLenght;
		}
	}
	
	// ************************************************** //
	
	public virtual void PlayStepSounds() 
	{
		// With walkStepLength 0.45 and a step at 2.0, the next plays once Time.time exceeds 2.45;
		// an empty walkSounds throws at index 0.
		if(Time.time > (StepLenght + lastStep))
		{ 
			audio1.clip = walkSounds[Random.Range(0, walkSounds.Length)];
			audio1.Play();
			lastStep = Time.time;
		}     
	}
}
