/*
 * FixedUpdate reads the cross-platform axes, scales them by speed (1.5× in wolf form), adds jump
 * or gravity movement and moves the CharacterController. The horizontal axis drives travel and the
 * vertical axis turns the character while it moves. Footstep sounds come from a step cycle that
 * grows with distance travelled. Water triggers lower speed and restore it on exit.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {
	public UnityStandardAssets.CrossPlatformInput.Joystick joy;
	private CharacterController controller;
	private Vector3 moveDirection;
	private Vector3 moveDirectionFake;
	Quaternion playerRot;
	float joyXsin;
	float joyYsin;

	int focusY;



		private float jumptimer = 1.5f;
		public bool needjump = false;
		public Vector2 movement;
		private float vSpeed = 0f;
		private float gravity= 1f; 
		private float speed = 2f;



	//FOR STEP SOUND SYSTEM!
	public AudioClip[] humanFootstepSounds;
	public AudioClip[] wolfFootstepSounds;
	AudioSource m_AudioSource;

	public float m_StepInterval;
	private float m_StepCycle;
	private float m_NextStep;

	[Header("-----=Animator=-----")]
	public Animator anim;

	void Start ()
	{
		controller = GetComponent<CharacterController>();
		m_AudioSource = GetComponent<AudioSource>();
		m_StepCycle = 0f;
		m_NextStep = m_StepCycle/2;
	}

	public void UpdateStats()
	{

	}

	void Update ()
	{
	}

	void FixedUpdate ()
	{
		UpdateMove ();

	}

	void UpdateMove ()
	{
		movement = new Vector2 (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Horizontal"), UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Vertical"));
		if (GameController.Instance.balanceBar.currentType == PolymorphType.Wolf)
			movement *= speed * 1.5f; // Wolf is faster, duh! :)
		else
			movement *= speed;

		Vector3 verticalMove = Vector3.zero;
		 

		// While a jump is requested, each fixed step adds 2 upward for as long as jumptimer lasts.
		// The first jump gets 1.5 s and later jumps 0.5 s. Otherwise vSpeed builds downward and is
		// reset to 0 on the ground.
		if (needjump&&jumptimer>0) {
			
			verticalMove.y += 2;
			jumptimer -= Time.deltaTime;
		} 
		else 
		{
			if (controller.isGrounded) vSpeed = 0f;
			vSpeed -= gravity * Time.deltaTime;
			verticalMove.y = vSpeed;
			jumptimer = 0.5f;
			needjump = false;
		}
	


		// At full stick a human moves 2/10 = 0.2 units per fixed step and a wolf 0.3, before the
		// rotation into facing space.
		moveDirection= new Vector3 (movement.x,0,0)/10;
		moveDirection= transform.rotation*moveDirection;
		moveDirection= Quaternion.AngleAxis(-90,Vector3.up)*moveDirection;

		// The 0.7 swimming factor applies on top of the 0.3 water speed, and no footsteps advance
		// in water.
		if (GetComponent<SwimmingController> ().inWater) 
		{
			moveDirection = moveDirection * 0.7f;
		} else 
		{
			ProgressStepCycle (moveDirection.sqrMagnitude);
		}

		moveDirection.y = verticalMove.y;

		anim.SetFloat ("Speed_f", movement.x);

		controller.Move (moveDirection);

		// Turning happens only while the horizontal axis is non-zero. For example, a full vertical
		// stick as a human gives 2 × 1.5 = 3 degrees per step.
		if (movement.x != 0) {
			Vector3 temprot = transform.rotation.eulerAngles;
			temprot.y -= movement.y * 1.5f;
			transform.rotation=Quaternion.Euler(temprot);
		}
	}

	// STEPS SOUNDS SYSTEM
	private void ProgressStepCycle (float speed)
	{
		// if player move
		if (moveDirection.sqrMagnitude > 0) 
		{
			// if stick applied
			if (movement.x != 0 || movement.y != 0)
			{
				if (GameController.Instance.balanceBar.currentType == PolymorphType.Human)
				{
					m_StepCycle += moveDirection.magnitude * Time.fixedDeltaTime * 28f;
				} else // Wolf step smaller than human
				{
					m_StepCycle += moveDirection.magnitude * Time.fixedDeltaTime * 16f;
				}
			}
		}

		// m_NextStep starts at 0, so the first movement plays a sound at once, and each play
		// schedules the next one m_StepInterval further along the cycle.
		if (!(m_StepCycle > m_NextStep))
		{
			return;
		}

		m_NextStep = m_StepCycle + m_StepInterval;

		PlayFootStepAudio ();
	}


	private void PlayFootStepAudio ()
	{
		AudioClip[] clips;

		// pick & play a random footstep sound from the array,
		if (GameController.Instance.balanceBar.currentType == PolymorphType.Human)
		{
			clips = humanFootstepSounds;
			m_AudioSource.volume = 0.067f; // Lower human sounds cause he wears shoes
		} else
		{
			clips = wolfFootstepSounds;
			m_AudioSource.volume = 0.4f; // Wolf sounds more loudly cause claws and no shoes
		}

		int n = Random.Range(0, clips.Length);
		m_AudioSource.clip = clips[n];
		m_AudioSource.PlayOneShot(m_AudioSource.clip);
		// move picked sound to index 0
		clips[n] = clips[0];
		clips[0] = m_AudioSource.clip;


	}



	public void jump ()
	{
		needjump = true;
	}
	void OnTriggerEnter(Collider col) 
	{
		// Entering water sets speed to 0.3 and leaving it restores 2. The wolf multiplier still
		// applies to these values.
		if (col.gameObject.tag == "Water") {speed = 0.3f;}
	}
	void OnTriggerExit(Collider col) 
	{
		if (col.gameObject.tag == "Water") {speed = 2f;}
	}



}
