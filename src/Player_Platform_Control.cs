/*
 * Moves the player's paddle and applies timed effects to it. Each physics step first counts down
 * active effects, then steers the paddle's x toward the touch or mouse position. Pickups and bombs
 * arrive through ChildTriggerEnter, called from child colliders, and set shared state
 * (platformState, platformSize, clay, minigunState) that the timer pass later expires. Size
 * changes swap the active child in platforms via ActivatePlatformOfSize.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Player_Platform_Control : MonoBehaviour 
{
	private enum MinigunStates {Idle, Preparing, Shooting, Hiding}
	/// <summary>
	/// Only Normal and Inverted let MovePlatform move the paddle; IgnoreTriggers makes
	/// ChildTriggerEnter do nothing.
	/// </summary>
	public enum PlatformControl{WaitingForBall, Frozen, Inverted, IgnoreTriggers, Normal}
	public enum PlatformSize{Small, Normal, Large}
	
	public PlatformControl platformState;
	/// <summary>
	/// Set when a click lands on a Bomb-tagged collider; blocks movement until that touch ends or
	/// the mouse button is released.
	/// </summary>
	private bool stop = false;
	public PlatformSize platformSize;
	public GameObject[] platforms;
	/// <summary>
	/// Durations in seconds (minigunAmmo is a shot count); Start copies each into its Const field,
	/// from which these working copies are refilled.
	/// </summary>
	public float largeSizeTimer = 15.0f,
	smallSizeTimer = 30.0f, 
	frozenTimer = 3.0f,
	clayTimer = 5.0f, 
	invertTimer = 10.0f,
	minigunAmmo = 6;
	public GameObject[] minigunAmmoTypes;
	private MinigunStates minigunState = MinigunStates.Idle;
	/// <summary>
	/// Input x is clamped to ±2 world units, and input above world y 2 is ignored.
	/// </summary>
	private float inputPositionLimit = 2.0f;
	private float  largeSizeTimerConst, smallSizeTimerConst, invertTimerConst, minigunAmmoConst, frozenTimerConst, clayTimerConst;
	public bool clay;
	private new Transform transform;
	
	// Use this for initialization
	void Start () 
	{
		transform = GetComponent<Transform>();
		// Start values are kept so every expiry and every fresh activation can refill the working
		// timers.
		largeSizeTimerConst = largeSizeTimer; 
		smallSizeTimerConst = smallSizeTimer; 
		minigunAmmoConst = minigunAmmo;
		clayTimerConst = clayTimer;
		invertTimerConst = invertTimer;
		frozenTimerConst = frozenTimer;
	}
	
	/// <summary>
	/// Timers run first, so an effect that expires this step, such as Frozen, already frees
	/// movement in the same step. Here Time.deltaTime is the fixed timestep.
	/// </summary>
	void FixedUpdate () 
	{
		CheckPlatformStateTimers();
		MovePlatform();
	}
	
	void MovePlatform()
	{
		if (stop == true) {
			// GetTouch(0) throws when no touch is active, so each catch below serves as the mouse
			// path.
			try{
				if (Input.GetTouch (0).phase == TouchPhase.Ended) {
					stop = false;
				}
				else{
					return;
				}
			}
			catch{
				if(!Input.GetMouseButton(0)){
					stop = false;
				}
				else{
					return;
				}
			}
		}
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if(hit.collider)
			{
				if(hit.collider.tag == "Bomb")
				{
					stop = true;
					return;
				}
			}
		}
		try{
			if (Input.GetTouch (0).phase == TouchPhase.Moved || Input.GetTouch (0).phase == TouchPhase.Began) {
				// The touch's finger id is its pointer id; touches over UI don't move the paddle.
				if (!EventSystem.current.IsPointerOverGameObject (Input.GetTouch (0).fingerId)) {
					Vector3 mousePosition = Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position);
					if (mousePosition.x >= inputPositionLimit) {
						mousePosition.x = inputPositionLimit;
					}
					if (mousePosition.x <= -inputPositionLimit) {
						mousePosition.x = -inputPositionLimit;
					}
					// Only x follows input: y is held at the paddle's height and z zeroed.
					// Example: a touch at x 3.5 is clamped to 2, and MoveTowards then moves at
					// most 50 × 0.02 = 1 unit per 0.02 s step, or 0.06 with clay.
					if (platformState == PlatformControl.Normal && mousePosition.y <= inputPositionLimit) {
						mousePosition.z = 0.0f;
						mousePosition.y = transform.position.y;
						if (clay == true) {
							transform.position = Vector3.MoveTowards (transform.position, mousePosition, Time.deltaTime * 3);
						}
						if (clay == false) {
							transform.position = Vector3.MoveTowards (transform.position, mousePosition, Time.deltaTime * 50);
						}
					}
					if (platformState == PlatformControl.Inverted && mousePosition.y <= inputPositionLimit) {
						// Mirrors the clamped target: a touch at x 1.5 steers toward -1.5.
						mousePosition.x *= -1;
						mousePosition.z = 0.0f;
						mousePosition.y = transform.position.y;
						if (clay == true) {
							transform.position = Vector3.MoveTowards (transform.position, mousePosition, Time.deltaTime * 3);
						}
						if (clay == false) {
							transform.position = Vector3.MoveTowards (transform.position, mousePosition, Time.deltaTime * 50);
						}
					}
				}
			}
		}
		catch
		{ 		
			// Pointer id -1 is the left mouse button for the EventSystem check.
			if(Input.GetMouseButton(0) && !EventSystem.current.IsPointerOverGameObject (-1))
			{
				Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				if (mousePosition.x >= inputPositionLimit)
				{
					mousePosition.x = inputPositionLimit;
				}
				if (mousePosition.x <= -inputPositionLimit)
				{
					mousePosition.x = -inputPositionLimit;
				}
				if(platformState == PlatformControl.Normal && mousePosition.y <= inputPositionLimit)
				{
					mousePosition.z = 0.0f;
					mousePosition.y = transform.position.y;
					if(clay == true)
					{
						// Clay speed on the mouse path is 2 per second, not the touch path's 3.
						transform.position = Vector3.MoveTowards (transform.position, mousePosition, Time.deltaTime*2);
					}
					if(clay == false)
					{
						transform.position = Vector3.MoveTowards (transform.position, mousePosition, Time.deltaTime*50);
					}
				}
				if(platformState == PlatformControl.Inverted && mousePosition.x >= -inputPositionLimit && mousePosition.y <= inputPositionLimit)
				{
					mousePosition.x *= -1;
					mousePosition.z = 0.0f;
					mousePosition.y = transform.position.y;
					if(clay == true)
					{
						transform.position = Vector3.MoveTowards (transform.position, mousePosition, Time.deltaTime*2);
					}
					if(clay == false)
					{
						transform.position = Vector3.MoveTowards (transform.position, mousePosition, Time.deltaTime*50);
					}
				}
			}
		}
	}
	
	void CheckPlatformStateTimers()
	{
		// Timers of inactive effects are put back to full, so the next activation always starts
		// from the whole duration.
		if (platformState != PlatformControl.Frozen && frozenTimer != frozenTimerConst)
			frozenTimer = frozenTimerConst;
		if (platformState != PlatformControl.Inverted && invertTimer != invertTimerConst)
			invertTimer = invertTimerConst;
		if (platformSize != PlatformSize.Small && smallSizeTimer != smallSizeTimerConst)
			smallSizeTimer = smallSizeTimerConst;
		if (platformSize != PlatformSize.Large && largeSizeTimer != largeSizeTimerConst)
			largeSizeTimer = largeSizeTimerConst;
		if (clay == false && clayTimer != clayTimerConst)
			clayTimer = clayTimerConst;
		// Countdown and expiry share one call: frozenTimer 3 with a 0.02 s step hits zero after
		// 150 steps, then the state returns to Normal and the timer is refilled.
		if (platformState == PlatformControl.Frozen)
		{
			if (frozenTimer > 0)
			{
				frozenTimer -= Time.deltaTime;
			}   
			if (frozenTimer <= 0)
			{
				platformState = PlatformControl.Normal;
				frozenTimer = frozenTimerConst;
			}
		}
		if (platformState == PlatformControl.Inverted)
		{
			if (invertTimer >  0)
			{
				invertTimer -= Time.deltaTime;
			}   
			if (invertTimer <= 0)
			{
				platformState = PlatformControl.Normal;
				invertTimer = invertTimerConst;
			}
		}
		if (clay == true)
		{
			if (clayTimer >  0)
			{
				clayTimer -= Time.deltaTime;
			}   
			if (clayTimer <= 0)
			{
				clay = false;
				clayTimer = clayTimerConst;
			}
		}
		// Each minigun state loops its animation; Shooting and Idle are set only through
		// MinigunStatesControl.
		if (minigunState != MinigunStates.Idle)
		{
			if (minigunState == MinigunStates.Preparing && !GetComponent<Animation>().IsPlaying("PreparingGuns"))
			{
				GetComponent<Animation>().Play("PreparingGuns");
			}
			if (minigunState == MinigunStates.Shooting && !GetComponent<Animation>().IsPlaying("ShootingGuns"))
			{
				// ShootingGuns replays while ammo remains (MinigunShoots spends it); at zero the
				// guns move to Hiding and ammo is refilled.
				if (minigunAmmo > 0)
				{
					GetComponent<Animation>().Play("ShootingGuns");
				}
				if (minigunAmmo <= 0)
				{
					minigunState = MinigunStates.Hiding;
					minigunAmmo = minigunAmmoConst;
				}
			}
			if (minigunState == MinigunStates.Hiding && !GetComponent<Animation>().IsPlaying("HidingGuns"))
			{
				GetComponent<Animation>().Play("HidingGuns");
			}
		}
		// On expiry, Small or Large returns to Normal and ActivatePlatformOfSize re-enables the
		// Normal child.
		if (platformSize == PlatformSize.Small)
		{
			if  (smallSizeTimer > 0)
			{
				smallSizeTimer -= Time.deltaTime;
			}
			if (smallSizeTimer <= 0)
			{				
				smallSizeTimer = smallSizeTimerConst;
				platformSize = PlatformSize.Normal;
				ActivatePlatformOfSize();
			}
		}
		if (platformSize == PlatformSize.Large)
		{
			if  (largeSizeTimer > 0)
			{
				largeSizeTimer -= Time.deltaTime;
			}
			if (largeSizeTimer <= 0)
			{				
				largeSizeTimer = largeSizeTimerConst;
				platformSize = PlatformSize.Normal;
				ActivatePlatformOfSize();
			}
		}
	}
	
	void MinigunStatesControl(MinigunStates state)
	{
		minigunState = state;
	}
	
	/// <summary>
	/// Spends one round and fires minigunAmmoTypes[0] from a barrel picked by the remaining count's
	/// parity: from 6, the first shot leaves 5 (odd, right), the next 4 (even, left), so barrels
	/// alternate.
	/// </summary>
	void MinigunShoots()
	{
		minigunAmmo -= 1;


		if (minigunAmmo % 2 == 0)
		{
			// The path starts with the size name, e.g. "Large/Left/LeftGun/LeftBarrel", so every
			// size child needs both barrel paths.
			Instantiate(minigunAmmoTypes[0],
			            transform.FindChild(platformSize+"/Left/LeftGun/LeftBarrel").position, 
			            transform.rotation);
		}
		if (minigunAmmo % 2 == 1)
		{
			Instantiate(minigunAmmoTypes[0], 
			            transform.FindChild(platformSize+"/Right/RightGun/RightBarrel").position, 
			            transform.rotation);
		}
	}
	
	/// <summary>
	/// Same effect as the IncreaseBallSize pickup. With no balls the array is empty and nothing
	/// prints; the catch only reports exceptions, such as a tagged ball without
	/// Player_Ball_Control.
	/// </summary>
	public void ActivateEnlarger()
	{
		try{
			GameObject[] balls = GameObject.FindGameObjectsWithTag("PlayerBall");
			foreach(GameObject ball in balls) 
			{
				ball.GetComponent<Player_Ball_Control>().ballSize = Player_Ball_Control.BallSizes.Large;
				ball.GetComponent<Player_Ball_Control>().sizeTimer = 30;
			}
		}
		catch
		{
			print ("No balls find");
		}
	}
	
	public void ActivateBall()
	{
        Camera.main.GetComponent<Level_Data_Control>().playerLives += 1;
	}
	
	public void ActivateFireball()
	{
		try{
			// Only the single ball FindGameObjectWithTag returns gets Fire, even when several
			// exist; with none it is null and the next line throws into the catch.
			GameObject currentBall = GameObject.FindGameObjectWithTag("PlayerBall");
			currentBall.GetComponent<Player_Ball_Control>().ballState = Player_Ball_Control.BallStates.Fire;
			currentBall.GetComponent<Player_Ball_Control>().fireBallTimer = 5.0f;
		}
		catch
		{
			print ("No balls find");
		}
	}
	
	public void ActivateMinigun()
	{
		// Iterating a Transform visits its direct children; the minigun starts if at least one
		// child is active.
		foreach (Transform thisPlatform in transform)
		{
			if (thisPlatform.gameObject.activeSelf)
			{
				minigunState = MinigunStates.Preparing;
				minigunAmmo = minigunAmmoConst;
			}
		}
	}
	
	public void ActivateGhostplosion()
	{
		GameObject[] ghosts = GameObject.FindGameObjectsWithTag("Ghost");
		foreach(GameObject ghost in ghosts)
		{
			ghost.GetComponent<Ghost_Control>().Ghostplosion();
		}
	}
	
	
	/// <summary>
	/// Pickups are matched by exact object name (Item_Control clears a cast copy's "(Clone)");
	/// bombs are matched by tag.
	/// </summary>
	public void ChildTriggerEnter (Collider2D collider, GameObject sentByPlatform)
	{
		// IgnoreTriggers suppresses every effect below, including the Item_Control reaction.
		// Checks are independent ifs, so one object can trigger a named effect and the Bomb one.
		if (platformState != PlatformControl.IgnoreTriggers)
		{
			#region ball buffs
			
			if(collider.gameObject.name == "IncreaseBallSize")
			{
				try{
					GameObject[] balls = GameObject.FindGameObjectsWithTag("PlayerBall");
					foreach(GameObject ball in balls) 
					{
						ball.GetComponent<Player_Ball_Control>().ballSize = Player_Ball_Control.BallSizes.Large;
						ball.GetComponent<Player_Ball_Control>().sizeTimer = 30;
					}
				}
				catch
				{
					print ("No balls find");
				}
			}
			if(collider.gameObject.name == "DecreaseBallSize")
			{
				try{
					GameObject[] balls = GameObject.FindGameObjectsWithTag("PlayerBall");
					foreach(GameObject ball in balls) 
					{
						ball.GetComponent<Player_Ball_Control>().ballSize = Player_Ball_Control.BallSizes.Small;
						ball.GetComponent<Player_Ball_Control>().sizeTimer = 30;
					}
				}
				catch
				{
					print ("No balls find");
				}
			}
			// One step up: Default becomes Fast and Slow becomes Default. The second check can't
			// undo the first, since a ball just made Fast is not Slow.
			if(collider.gameObject.name == "IncreaseBallSpeed")
			{
				try{
					GameObject[] balls = GameObject.FindGameObjectsWithTag("PlayerBall");
					foreach(GameObject ball in balls) 
					{
						if (ball.GetComponent<Player_Ball_Control>().ballSpeed == Player_Ball_Control.BallSpeeds.Default){
							ball.GetComponent<Player_Ball_Control>().ballSpeed = Player_Ball_Control.BallSpeeds.Fast;
						}
						if (ball.GetComponent<Player_Ball_Control>().ballSpeed == Player_Ball_Control.BallSpeeds.Slow){
							ball.GetComponent<Player_Ball_Control>().ballSpeed = Player_Ball_Control.BallSpeeds.Default;
						}
						ball.GetComponent<Player_Ball_Control>().velocityTimer = 10;
					}
				}
				catch
				{
					print ("No balls find");
				}
			}
			// One step down with else-if: Fast to Default, Default to Slow, Slow unchanged.
			if(collider.gameObject.name == "DecreaseBallSpeed")
			{
				try{
					GameObject[] balls = GameObject.FindGameObjectsWithTag("PlayerBall");
					foreach(GameObject ball in balls) 
					{
						if (ball.GetComponent<Player_Ball_Control>().ballSpeed == Player_Ball_Control.BallSpeeds.Fast){
							ball.GetComponent<Player_Ball_Control>().ballSpeed = Player_Ball_Control.BallSpeeds.Default;
						}
						else if (ball.GetComponent<Player_Ball_Control>().ballSpeed == Player_Ball_Control.BallSpeeds.Default){
							ball.GetComponent<Player_Ball_Control>().ballSpeed = Player_Ball_Control.BallSpeeds.Slow;
						}
						ball.GetComponent<Player_Ball_Control>().velocityTimer = 15;
					}
				}
				catch
				{
					print ("No balls find");
				}
			}
			if(collider.gameObject.name == "FireBall")
			{
				try{
					GameObject currentBall = GameObject.FindGameObjectWithTag("PlayerBall");
					currentBall.GetComponent<Player_Ball_Control>().ballState = Player_Ball_Control.BallStates.Fire;
					currentBall.GetComponent<Player_Ball_Control>().fireBallTimer = 5.0f;
				}
				catch
				{
					print ("No balls find");
				}
			}
			if(collider.gameObject.name == "ShieldBall")
			{
				try{
					GameObject[] balls = GameObject.FindGameObjectsWithTag("PlayerBall");
					foreach(GameObject ball in balls) 
					{
						ball.GetComponent<Player_Ball_Control>().ballState = Player_Ball_Control.BallStates.Shield;
						ball.GetComponent<Player_Ball_Control>().shieldTimer = 10.0f;
					}
				}
				catch
				{
					print ("No balls find");
				}
			}
			// Clones the first found ball at its own position; only the copy gets Free movement
			// and a force of (1, 1), up and right.
			if(collider.gameObject.name == "SplitBall")
			{
				try{
					GameObject currentBall = GameObject.FindGameObjectWithTag("PlayerBall");
					GameObject ballCopy = (GameObject)Instantiate(currentBall,
					                                              currentBall.transform.position,
					                                              currentBall.transform.rotation);
					ballCopy.GetComponent<Player_Ball_Control>().ballMovement = Player_Ball_Control.BallMovement.Free;
					ballCopy.GetComponent<Rigidbody2D>().AddForce(Vector2.up + Vector2.right);
				}
				catch
				{
					print ("No balls find");
				}
			}
			
			#endregion
			
			
			#region platform buffs
			
			
			
			// Size pickups are ignored while the minigun is not Idle, though the Item_Control
			// reaction below still runs. Large stays Large here, as Small stays Small on decrease.
			if(collider.gameObject.name == "IncreasePlatformSize"  && minigunState == MinigunStates.Idle)
			{
				if (platformSize == PlatformSize.Small)
				{
					platformSize = PlatformSize.Normal;
				}
				else if (platformSize == PlatformSize.Normal)
				{
					platformSize = PlatformSize.Large;
				}
				largeSizeTimer = largeSizeTimerConst;
				ActivatePlatformOfSize();
			}
			if(collider.gameObject.name == "DecreasePlatformSize"  && minigunState == MinigunStates.Idle)
			{
				if (platformSize == PlatformSize.Normal)
				{
					platformSize = PlatformSize.Small;
				}
				else if (platformSize == PlatformSize.Large)
				{
					platformSize = PlatformSize.Normal;
				}
				smallSizeTimer = smallSizeTimerConst;
				ActivatePlatformOfSize();
			}
			if(collider.gameObject.name == "Minigun")
			{
				minigunState = MinigunStates.Preparing;
				minigunAmmo = minigunAmmoConst;
			}
			if(collider.gameObject.name == "Clay")
			{
				clay = true;
				clayTimer = clayTimerConst;			}
			// Freeze and Invert share platformState, so the latest wins: Freeze while Inverted
			// ends the inversion, and its timer is refilled on the next step.
			if(collider.gameObject.name == "Freeze")
			{
				platformState = PlatformControl.Frozen;
				frozenTimer = frozenTimerConst;
			}
			if(collider.gameObject.name == "Invert")
			{
				platformState = PlatformControl.Inverted;
				invertTimer = invertTimerConst;
			}

			if(collider.gameObject.tag == "Bomb")
			{
				Camera.main.GetComponent<Level_Data_Control>().playerLives -= 1;
				Camera.main.GetComponent<Level_Data_Control>().ShowOOPSText();
			}
			#endregion
			// Passes the hit child's own Collider2D, telling the item which size child caught it.
			if (collider.GetComponent<Item_Control> ())
			{
				collider.GetComponent<Item_Control> ().ItemReactionToCollision(sentByPlatform.GetComponent<Collider2D> ());
			}
		}
	}
	/// <summary>
	/// Enables only the platforms entry whose GameObject name equals the size name, e.g. "Large",
	/// and disables the rest; if none matches, all are disabled.
	/// </summary>
	void ActivatePlatformOfSize()
	{
		foreach (GameObject platform in platforms)
		{
			if (platform.name.Equals(platformSize.ToString()))
			{
				platform.SetActive(true);
			}
			else
			{
				platform.SetActive(false);
			}
		}
	}
}
