using UnityEngine;

/// <summary>
/// The ball: waits on the paddle until a click or tap launches it, keeps its speed and size from the
/// pickups, and is lost below the bottom of the screen. Each timed effect counts down in FixedUpdate.
/// </summary>
public class Player_Ball_Control : MonoBehaviour
{
	public enum BallStates {Normal, Fire, Shield};
	public enum BallSizes {Small, Normal, Large};
	public enum BallSpeeds {Slow, Default, Fast};
	public enum BallMovement {OnPlatform, Free};

	public BallStates ballState;
	public BallSizes ballSize = BallSizes.Normal;
	public BallSpeeds ballSpeed = BallSpeeds.Default;
	public BallMovement ballMovement;
	public float sizeTimer, velocityTimer, fireBallTimer, shieldTimer;
	/// <summary>
	/// Scale for each BallSizes and velocity length for each BallSpeeds, in the enums' order.
	/// </summary>
	public float[] ballScales = {0.6f, 1.0f, 1.5f};
	public float[] ballVelocities = {3.0f, 5.0f, 7.0f};
	/// <summary>
	/// Height of a waiting ball above the paddle's centre.
	/// </summary>
	public float heightOnPlatform = 0.4f;

	void FixedUpdate ()
	{
		Rigidbody2D body = GetComponent<Rigidbody2D>();
		// Level_Data_Control freezes the balls this way when the level ends.
		if (body.isKinematic)
		{
			body.velocity = Vector2.zero;
			return;
		}
		CheckBallTimers();
		transform.localScale = Vector3.one * ballScales[(int)ballSize];

		GameObject platform = GameObject.FindGameObjectWithTag("MasterPlatform");
		if (ballMovement == BallMovement.OnPlatform)
		{
			transform.position = platform.transform.position + Vector3.up * heightOnPlatform;
			if (Input.GetMouseButtonDown(0) || Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
			{
				ballMovement = BallMovement.Free;
				body.velocity = Vector2.up;
				// Nothing else ends WaitingForBall, and the paddle moves only in Normal and Inverted.
				platform.GetComponent<Player_Platform_Control>().platformState = Player_Platform_Control.PlatformControl.Normal;
			}
		}
		if (ballMovement == BallMovement.Free)
		{
			body.velocity = body.velocity.normalized * ballVelocities[(int)ballSpeed];
			if (Camera.main.WorldToViewportPoint(transform.position).y < 0)
				BallBelowScreen(body, platform);
		}
	}

	void CheckBallTimers ()
	{
		if (ballState == BallStates.Fire)
		{
			fireBallTimer -= Time.deltaTime;
			if (fireBallTimer <= 0)
				ballState = BallStates.Normal;
		}
		if (ballState == BallStates.Shield)
		{
			shieldTimer -= Time.deltaTime;
			if (shieldTimer <= 0)
				ballState = BallStates.Normal;
		}
		if (ballSize != BallSizes.Normal)
		{
			sizeTimer -= Time.deltaTime;
			if (sizeTimer <= 0)
				ballSize = BallSizes.Normal;
		}
		if (ballSpeed != BallSpeeds.Default)
		{
			velocityTimer -= Time.deltaTime;
			if (velocityTimer <= 0)
				ballSpeed = BallSpeeds.Default;
		}
	}

	void BallBelowScreen (Rigidbody2D body, GameObject platform)
	{
		// A shield bounces the ball back up.
		if (ballState == BallStates.Shield)
		{
			body.velocity = new Vector2(body.velocity.x, Mathf.Abs(body.velocity.y));
		}
		// A ball lost beside others (a SplitBall copy) is only removed.
		else if (GameObject.FindGameObjectsWithTag("PlayerBall").Length > 1)
		{
			Destroy(gameObject);
		}
		// The last ball costs a life and goes back onto the paddle, which waits for it again.
		else
		{
			Camera.main.GetComponent<Level_Data_Control>().playerLives -= 1;
			Camera.main.GetComponent<Level_Data_Control>().ShowOOPSText();
			ballMovement = BallMovement.OnPlatform;
			body.velocity = Vector2.zero;
			platform.GetComponent<Player_Platform_Control>().platformState = Player_Platform_Control.PlatformControl.WaitingForBall;
		}
	}
}
