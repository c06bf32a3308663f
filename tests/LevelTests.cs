/*
 * Checks the level controller's display and bookkeeping: score and lives texts, the end of the
 * game, the house focus saved to PlayerPrefs, score pop-ups, the OOPS text and portals. Timed
 * checks count PlayerLoop steps of 0.02 seconds.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	[Fact]
	public void Lives_and_score_are_shown_and_the_score_counts_up_by_ten()
	{
		LevelScene scene = Level();
		scene.level.levelScore = 35;
		scene.level.playerLives = 2;
		PlayerLoop.Step();
		// After one step the text shows 10 though the score is 35; after Steps(3) it reads 35, so
		// the last increase stops at the score rather than passing it.
		Assert.Equal("10", scene.scoreText.text);
		Assert.Equal("2", scene.livesText.text);
		Steps(3);
		Assert.Equal("35", scene.scoreText.text);
	}

	[Fact]
	public void No_lives_left_freezes_the_balls_and_shows_the_complete_menu()
	{
		LevelScene scene = Level();
		scene.level.playerLives = 0;
		PlayerLoop.Step();
		Assert.True(scene.ball.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Null(scene.paddle.GetComponent<Player_Platform_Control>());
		Assert.False(scene.gameMenu.activeSelf);
		Assert.True(scene.completeMenu.activeSelf);
		// A frozen ball launches no more.
		Hold(scene, 0, -4, 0.1f);
		Assert.Equal(Vector2.zero, scene.ball.GetComponent<Rigidbody2D>().velocity);
	}

	[Fact]
	public void The_house_focus_is_saved_from_the_level_name()
	{
		// The key uses the first character of the level name: 2_10 saves FocusOn:2 as 2, 3_26
		// saves FocusOn:3 as 5.
		foreach (var (level, focus) in new[] { ("2_10", 2), ("1_3", 0), ("3_26", 5), ("3_27", 0) })
		{
			LevelScene scene = Level(level);
			Assert.Equal(focus, PlayerPrefs.GetInt("FocusOn:" + level[0]));
			Assert.False(scene.level.comboContainer.activeSelf);
			// 3_26 and 3_27 share FocusOn:3, so the prefs are cleared between levels; a 0 also
			// passes where no key was written, since GetInt gives 0 for a missing key.
			PlayerPrefs.DeleteAll();
		}
		Level("testLevel");
		Assert.False(PlayerPrefs.HasKey("FocusOn:t"));
	}

	[Fact]
	public void Score_pop_up_rises_fades_and_is_gone_after_0_8_seconds()
	{
		LevelScene scene = Level();
		scene.level.ShowBlockScorePopUp(GameObject.Find("Block"), 20);
		GameObject popUp = GameObject.Find("ScorePopUp(Clone)");
		float y = popUp.transform.position.y;
		PlayerLoop.Run(0.4f);
		// Run(0.4f) is 20 steps: the pop-up has risen 0.4 and its alpha has fallen from the white
		// default of 1 to 0.5, halfway through its 0.8 seconds.
		Assert.Equal(y + 0.4f, popUp.transform.position.y, 3);
		Assert.Equal(0.5f, popUp.GetComponent<UnityEngine.UI.Image>().color.a, 3);
		Assert.Equal(0.5f, popUp.GetComponent<Score_POPUP>().scoreText.color.a, 3);
		// 19 more steps make 0.78 seconds and the pop-up remains; 2 more make 0.82 and it is gone.
		PlayerLoop.Run(0.38f);
		Assert.True(popUp);
		PlayerLoop.Run(0.04f);
		Assert.False(popUp);
	}

	[Fact]
	public void OOPS_text_hides_itself()
	{
		LevelScene scene = Level();
		scene.level.ShowOOPSText();
		GameObject oops = GameObject.Find("OOPS(Clone)");
		Assert.Equal("InformationContainer", oops.transform.parent.name);
		oops.SendMessage("DisableMyself");
		Assert.False(oops.activeSelf);
	}

	[Fact]
	public void A_portal_sends_the_ball_to_its_partner_which_then_waits_two_seconds()
	{
		LevelScene scene = Level();
		GameObject a = Make("A", typeof(Portal_Control)), b = Make("B", typeof(Portal_Control));
		a.GetComponent<Portal_Control>().connectedPortal = b;
		b.GetComponent<Portal_Control>().connectedPortal = a;
		b.transform.position = new Vector2(2, 3);
		Collider2D ball = scene.ball.GetComponent<Collider2D>();
		a.SendMessage("OnTriggerEnter2D", ball);
		Assert.Equal(new Vector3(2, 3, 0), scene.ball.transform.position);
		// Entering the partner at once leaves the ball there; after 101 steps, 2.02 seconds, the
		// partner sends it back to A at the origin.
		b.SendMessage("OnTriggerEnter2D", ball);
		Assert.Equal(new Vector3(2, 3, 0), scene.ball.transform.position);
		PlayerLoop.Run(2.02f);
		b.SendMessage("OnTriggerEnter2D", ball);
		Assert.Equal(Vector3.zero, scene.ball.transform.position);
	}
}
