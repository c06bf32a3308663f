/*
 * Covers the menu scripts, each on objects made for the test: menu ghosts, the last open menu,
 * scene changes on Escape, back-button and focus handling, sliding panels, the house zoom, level
 * stars, the rate-us prompt, the shop flag, sound muting and localised texts. Keys are put into
 * Input.keysDown before a step, and Input.Clear at the end of each step drops them, so each press
 * lasts one frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void A_menu_ghost_fades_in_then_drifts_and_faces_its_way()
	{
		GameObject holder = Make("Holder", typeof(RectTransform));
		holder.transform.position = new Vector2(0.3f, 0.2f);
		GameObject ghost = LevelScene.Child(holder, "Ghost", typeof(Image), typeof(Ghost_Menu_Behavior));
		// Run(1) is 50 steps; the ghost is half faded in and the holder has not moved yet.
		PlayerLoop.Run(1);
		Assert.Equal(0.5f, ghost.GetComponent<Image>().color.a, 2);
		Assert.Equal(new Vector3(0.3f, 0.2f, 0), holder.transform.position);
		PlayerLoop.Run(1.1f);
		Assert.Equal(Ghost_Menu_Behavior.GhostState.Moving, ghost.GetComponent<Ghost_Menu_Behavior>().ghostState);
		// sin(0.4) > 0, so the holder drifts right and the ghost faces right.
		Assert.True(holder.transform.position.x > 0.3f);
		// A localScale.x of -1 is the ghost facing right.
		Assert.Equal(-1, ghost.transform.localScale.x);
		// While inactive the player loop clears the behaviour's wasEnabled, so reactivating runs
		// OnEnable again, which starts the ghost Emerging once more.
		ghost.SetActive(false);
		PlayerLoop.Step();
		ghost.SetActive(true);
		PlayerLoop.Step();
		Assert.Equal(Ghost_Menu_Behavior.GhostState.Emerging, ghost.GetComponent<Ghost_Menu_Behavior>().ghostState);
	}

	[Fact]
	public void The_last_active_menu_container_opens_again()
	{
		GameObject menu = Make("Menu", typeof(LastActiveMenu));
		GameObject main = LevelScene.Child(menu, "MainMenuContainer"), shop = LevelScene.Child(menu, "ShopContainer"), logo = LevelScene.Child(menu, "Logo");
		menu.GetComponent<LastActiveMenu>().SetCurrentMenuToLastActive("ShopContainer");
		PlayerLoop.Step();
		// lastActiveMenuName is static, so it is set back to MainMenuContainer; otherwise
		// ShopContainer would carry into later tests.
		LastActiveMenu.lastActiveMenuName = "MainMenuContainer";
		Assert.False(main.activeSelf);
		Assert.True(shop.activeSelf);
		Assert.True(logo.activeSelf);
	}

	[Fact]
	public void Load_level_and_escape_change_scenes()
	{
		Make("Loader", typeof(Load_Level)).GetComponent<Load_Level>().LoadLevel("2_1");
		Assert.Equal("2_1", Application.loadedLevelName);
		Make("Game", typeof(Game));
		Input.keysDown.Add(KeyCode.Escape);
		PlayerLoop.Step();
		// Escape in the Game scene loads Other, and the Game object is gone after the step.
		Assert.Equal("Other", Application.loadedLevelName);
		Assert.Null(GameObject.Find("Game"));
		Make("Other", typeof(Other));
		// The earlier press was cleared at the end of its step, so Escape is added again.
		Input.keysDown.Add(KeyCode.Escape);
		PlayerLoop.Step();
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void Back_key_and_focus_loss_click_the_button_or_quit()
	{
		int clicks = 0;
		GameObject button = Make("Back", typeof(Button), typeof(SimulateOnClick), typeof(OnFocusLost));
		button.GetComponent<Button>().onClick.AddListener(() => clicks++);
		Make("Quit", typeof(SimulateOnClick));
		Input.keysDown.Add(KeyCode.Escape);
		PlayerLoop.Step();
		// One Escape clicks the Back button once, and quit is called with the Quit object in the
		// scene.
		Assert.Equal(1, clicks);
		Assert.True(Application.quitCalled);
		button.SendMessage("OnApplicationFocus", true);
		button.SendMessage("OnApplicationFocus", false);
		// Gaining focus does nothing; losing it clicks the button a second time.
		Assert.Equal(2, clicks);

		Make("ManagerMenu");
		Input.keysDown.Add(KeyCode.Escape);
		PlayerLoop.Step();
		button.SendMessage("OnApplicationFocus", false);
		// Once a ManagerMenu object exists and Escape has been pressed, losing focus no longer
		// clicks.
		Assert.Equal(2, clicks);
	}

	[Fact]
	public void Panels_slide_in_and_out_once_each_slide_has_ended()
	{
		GameObject container = Make("Container", typeof(Animation)), shadow = Make("Shadow");
		var settings = Make("Settings", typeof(SettingsButton)).GetComponent<SettingsButton>();
		settings.ButtonContainer = container;
		var syladex = Make("Syladex", typeof(Animation), typeof(SyladexGames)).GetComponent<SyladexGames>();
		syladex.screenShadow = shadow;
		shadow.SetActive(false);
		PlayerLoop.Step();
		settings.Interacted(true);
		syladex.Interacted(true);
		PlayerLoop.Step();
		Assert.True(container.GetComponent<Animation>().IsPlaying("SettingsSlideIn"));
		Assert.True(syladex.GetComponent<Animation>().IsPlaying("SyladexSlideIn"));
		Assert.True(shadow.activeSelf);
		// A press while the slide-in plays is ignored: interacted stays false.
		settings.Interacted(true);
		Assert.False(settings.interacted);
		// 50 steps of Animation.Advance, one second, end both slides so the next presses slide
		// them out.
		PlayerLoop.Run(1);
		settings.Interacted(true);
		syladex.Interacted(true);
		PlayerLoop.Step();
		Assert.Equal(SettingsButton.ContainerState.Hiden, settings.containerState);
		Assert.True(container.GetComponent<Animation>().IsPlaying("SettingsSlideOut"));
		Assert.True(syladex.GetComponent<Animation>().IsPlaying("SyladexSlideOut"));
		// Sliding the Syladex panel out turns the screen shadow off again.
		Assert.False(shadow.activeSelf);
	}

	[Fact]
	public void A_house_zooms_in_to_its_level_tree_and_out_and_holds_while_the_list_scrolls()
	{
		GameObject house = Make("House", typeof(RectTransform), typeof(ScaleHouse)), tree = Make("Tree");
		GameObject scroll = Make("ScrollView", typeof(ScrollRect), typeof(FixedScroll));
		var scale = house.GetComponent<ScaleHouse>();
		scale.ZoomIn = Make("ZoomIn", typeof(Button)).GetComponent<Button>();
		scale.ZoomOut = Make("ZoomOut", typeof(Button)).GetComponent<Button>();
		scale.ScrollView = scroll;
		scale.LevelTree = tree;
		// A scrolling list, velocity (0, 3), holds the zoom.
		scroll.GetComponent<ScrollRect>().velocity = new Vector2(0, 3);
		PlayerLoop.Step();
		scale.ChangeState("Increasing");
		PlayerLoop.Run(0.5f);
		// 25 steps while scrolling leave the scale at 1, though ZoomIn is already disabled.
		Assert.Equal(1, house.transform.localScale.x);
		Assert.False(scale.ZoomIn.enabled);
		scroll.GetComponent<ScrollRect>().velocity = Vector2.zero;
		PlayerLoop.Run(0.8f);
		// Once scrolling stops, 40 steps take the scale to 1.3, show the level tree and hide
		// ZoomIn.
		Assert.Equal(1.3f, house.transform.localScale.x);
		Assert.True(tree.activeSelf);
		Assert.False(scale.ZoomIn.gameObject.activeSelf);
		scale.ZoomOut.onClick.Invoke();
		PlayerLoop.Run(0.1f);
		// Five steps after ZoomOut is clicked the tree is already hidden; 35 more bring the scale
		// back to 1 and ZoomIn back.
		Assert.False(tree.activeSelf);
		PlayerLoop.Run(0.7f);
		Assert.Equal(1, house.transform.localScale.x);
		Assert.True(scale.ZoomIn.gameObject.activeSelf);
	}

	[Fact]
	public void Level_stars_hide_locked_levels_show_stars_and_sparkle_unplayed_ones()
	{
		// Each level object gets three hidden stars and a particle system for the sparkle.
		GameObject Level(string name)
		{
			GameObject level = Make(name, typeof(Level_Stars));
			var stars = level.GetComponent<Level_Stars>();
			stars.stars = new[] { Make("Star"), Make("Star"), Make("Star") };
			foreach (GameObject star in stars.stars) star.SetActive(false);
			stars.particles = Make("Particles", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
			return level;
		}
		// Only 1_3 has a saved count, 2 stars; 1_1 and 1_2 have none.
		PlayerPrefs.SetInt("1_3_stars", 2);
		GameObject first = Level("1_1"), locked = Level("1_2"), played = Level("1_3");
		PlayerLoop.Step();
		// The first level gets its count written as 0 and sparkles as unplayed, while 1_2 is
		// hidden with 1_1 at no stars.
		Assert.Equal(0, PlayerPrefs.GetInt("1_1_stars"));
		Assert.True(first.GetComponent<Level_Stars>().particles.enableEmission);
		Assert.False(locked.activeSelf);
		var stars = played.GetComponent<Level_Stars>();
		// Two saved stars show the first two of the three.
		Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(stars.stars, s => s.activeSelf));
		Assert.False(stars.particles.enableEmission);

		Make("Unlock", typeof(UnlockAllLevels));
		PlayerLoop.Step();
		// UnlockAllLevels gives 3_26 three stars in the prefs.
		Assert.Equal(3, PlayerPrefs.GetInt("3_26_stars"));
	}

	[Fact]
	public void Rate_us_shows_on_launches_3_11_and_22_until_revive_is_pressed()
	{
		bool Shown(int launches)
		{
			PlayerPrefs.SetInt("GameLaunchedCount", launches);
			GameObject window = Make("RateUs");
			window.SetActive(false);
			Make("Prompt", typeof(ShowRateUsWindow)).GetComponent<ShowRateUsWindow>().rateUsWindow = window;
			PlayerLoop.Step();
			return window.activeSelf;
		}
		// Launch 3 shows the window, and the step raises the count to 4.
		Assert.True(Shown(3));
		Assert.Equal(4, PlayerPrefs.GetInt("GameLaunchedCount"));
		Assert.False(Shown(4));
		Assert.True(Shown(22));
		Make("Revive", typeof(ReviveButtonPressed)).GetComponent<ReviveButtonPressed>().DontShowRateUs();
		// After DontShowRateUs even launch 11 shows nothing.
		Assert.False(Shown(11));
	}

	[Fact]
	public void The_shop_is_marked_opened_the_first_time()
	{
		var shop = Make("Shop", typeof(ShopHasBeenOpened)).GetComponent<ShopHasBeenOpened>();
		shop.CheckIfFirstTimeOpened();
		Assert.Equal(1, PlayerPrefs.GetInt("shop_opened"));
	}

	[Fact]
	public void Sounds_mute_as_the_settings_say()
	{
		AudioSource Source(bool sfx, bool ost)
		{
			var check = Make("Sound", typeof(AudioSource), typeof(CheckIfCanPlay)).GetComponent<CheckIfCanPlay>();
			check.checkSFX = sfx;
			check.checkOST = ost;
			return check.GetComponent<AudioSource>();
		}
		AudioSource sfx = Source(true, false), music = Source(false, true);
		PlayerPrefs.SetInt("MuteSFX", 1);
		PlayerLoop.Step();
		// The mute flags follow the prefs at each step: the SFX source by MuteSFX, the music
		// source by MuteOST.
		Assert.True(sfx.mute);
		Assert.False(music.mute);
		PlayerPrefs.SetInt("MuteSFX", 0);
		PlayerPrefs.SetInt("MuteOST", 1);
		PlayerLoop.Step();
		Assert.False(sfx.mute);
		Assert.True(music.mute);
	}

	[Fact]
	public void A_text_shows_its_alias_in_the_device_language()
	{
		Text english = Make("Play", typeof(Text), typeof(GetStringByALias)).GetComponent<Text>();
		english.GetComponent<GetStringByALias>().alias = "Play";
		PlayerLoop.Step();
		Assert.Equal("Play", english.text);
		Application.systemLanguage = SystemLanguage.Russian;
		Text russian = Make("Back", typeof(Text), typeof(GetStringByALias)).GetComponent<Text>();
		russian.GetComponent<GetStringByALias>().alias = "Back";
		Text empty = Make("Empty", typeof(Text), typeof(GetStringByALias)).GetComponent<Text>();
		empty.GetComponent<GetStringByALias>().alias = "";
		var log = Log();
		PlayerLoop.Step();
		// With the language set to Russian, the Back alias gives its Russian text.
		Assert.Equal("Назад", russian.text);
		// An empty alias leaves the text empty and logs nothing.
		Assert.Equal("", empty.text);
		Assert.Empty(log.ToString());
	}
}
