// The engine's part for one level: the objects that a level scene holds, made with the project's
// own classes and joined as the scene joins them. Blank placeholders stand for art.
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelScene
{
	public GameObject camera, canvas, gameMenu, completeMenu, oops, popUp, paddle, ball, freeze;
	public Level_Data_Control level;
	public Player_Platform_Control platform;
	public Player_Ball_Control ballControl;
	public Text scoreText, livesText;

	/// <summary>Builds the level with the given name, its ball waiting on the paddle.</summary>
	public LevelScene(string levelName)
	{
		Application.LoadLevel(levelName);
		camera = new GameObject("Main Camera", typeof(Camera), typeof(Level_Data_Control), typeof(Ghost_Spawn_Control));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		level = camera.GetComponent<Level_Data_Control>();

		canvas = new GameObject("Canvas", typeof(RectTransform));
		level.canvasTransform = (RectTransform)canvas.transform;
		level.canvasTransform.sizeDelta = new Vector2(Screen.width, Screen.height);
		Child(canvas, "InformationContainer", typeof(RectTransform));
		gameMenu = level.GameMenu = Child(canvas, "GameMenu");
		scoreText = level.scoreDisplayText = Child(gameMenu, "Score", typeof(Text)).GetComponent<Text>();
		livesText = level.livesText = Child(gameMenu, "Lives", typeof(Text)).GetComponent<Text>();
		level.comboContainer = Child(gameMenu, "Combo");
		completeMenu = level.CompleteMenu = Child(canvas, "CompleteMenu");
		completeMenu.SetActive(false);
		oops = level.OOPSText = Child(canvas, "OOPS", typeof(Text), typeof(OOPSControl));
		oops.SetActive(false);
		popUp = level.ScorePopUp = GameObject.CreatePrefab("ScorePopUp", typeof(RectTransform), typeof(Image), typeof(Score_POPUP));
		popUp.GetComponent<Score_POPUP>().scoreText = Child(popUp, "Text", typeof(Text)).GetComponent<Text>();

		freeze = Item(GameObject.CreatePrefab("Freeze"));
		camera.GetComponent<Ghost_Spawn_Control>().ghosts = new[] { Ghost("Basic", Ghost_Control.GhostType.Basic), Ghost("Thief", Ghost_Control.GhostType.Thief) };

		paddle = new GameObject("Platform", typeof(Player_Platform_Control), typeof(Animation));
		paddle.tag = "MasterPlatform";
		paddle.transform.position = new Vector3(0, -4);
		platform = paddle.GetComponent<Player_Platform_Control>();
		platform.platformSize = Player_Platform_Control.PlatformSize.Normal;
		platform.platforms = new GameObject[3];
		foreach (Player_Platform_Control.PlatformSize size in Enum.GetValues(typeof(Player_Platform_Control.PlatformSize)))
		{
			GameObject part = platform.platforms[(int)size] = Child(paddle, size.ToString(), typeof(Collider2D), typeof(Platfoms_Colliders));
			part.GetComponent<Collider2D>().size = new Vector2(1 + (int)size * 0.6f, 0.3f);
			part.SetActive(size == platform.platformSize);
			foreach (string side in new[] { "Left", "Right" })
				Child(Child(Child(part, side), side + "Gun"), side + "Barrel").transform.localPosition = new Vector3(side == "Left" ? -0.5f : 0.5f, 0.3f);
		}
		GameObject bullet = GameObject.CreatePrefab("Bullet", typeof(Collider2D), typeof(Rigidbody2D));
		bullet.tag = "LaunchedAmmunition";
		platform.minigunAmmoTypes = new[] { bullet };

		ball = new GameObject("Ball", typeof(Rigidbody2D), typeof(Collider2D), typeof(Player_Ball_Control));
		ball.tag = "PlayerBall";
		ballControl = ball.GetComponent<Player_Ball_Control>();
	}

	public static GameObject Child(GameObject parent, string name, params Type[] parts)
	{
		var child = new GameObject(name, parts);
		child.transform.SetParent(parent.transform, false);
		return child;
	}

	/// <summary>A pickup: Item_Control with a collider and a body that falls.</summary>
	public static GameObject Item(GameObject item)
	{
		item.AddComponent<Item_Control>();
		item.AddComponent<Collider2D>();
		item.AddComponent<Rigidbody2D>();
		return item;
	}

	public GameObject Block(string name, Vector2 position, Block_Control.BlockType type = Block_Control.BlockType.Normal, string ghost = "")
	{
		var block = new GameObject(name, typeof(SpriteRenderer), typeof(Collider2D), typeof(Block_Control));
		block.tag = "Block";
		block.transform.position = position;
		block.GetComponent<Block_Control>().blockType = type;
		block.GetComponent<Block_Control>().ghostName = ghost;
		return block;
	}

	/// <summary>A ghost prefab, with a blank sound for each of its sound lists.</summary>
	public GameObject Ghost(string name, Ghost_Control.GhostType type)
	{
		GameObject prefab = GameObject.CreatePrefab(name, typeof(Ghost_Control), typeof(AudioSource), typeof(Animator), typeof(Collider2D), typeof(Rigidbody2D));
		prefab.tag = "Ghost";
		var ghost = prefab.GetComponent<Ghost_Control>();
		ghost.ghostType = type;
		ghost.ghostEmergeSounds = ghost.ghostHitSounds = ghost.ghostDeadSounds = ghost.ghostLaughSounds = new[] { new AudioClip() };
		ghost.castedItems = new[] { freeze };
		ghost.castedGhosts = new[] { prefab };
		return prefab;
	}

	/// <summary>What the physics engine reports when the ball hits the object.</summary>
	public void BallHits(GameObject target) => target.SendMessage("OnCollisionEnter2D", new Collision2D(ball.GetComponent<Collider2D>()));

	/// <summary>What the physics engine reports when the object lands on the paddle.</summary>
	public void LandsOnPaddle(GameObject item) => platform.platforms[(int)platform.platformSize].SendMessage("OnTriggerEnter2D", item.GetComponent<Collider2D>());

	/// <summary>A point on the screen over the given world position.</summary>
	public Vector3 ScreenPoint(Vector2 world)
	{
		Vector3 viewport = camera.GetComponent<Camera>().WorldToViewportPoint(world);
		return new Vector3(viewport.x * Screen.width, viewport.y * Screen.height);
	}
}
