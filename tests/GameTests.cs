/*
 * End-to-end tests that drive the game through Runner with command strings. Each test reads run[0]
 * as the output of starting up and run[i] as the output of the i-th string. They check the screen
 * line taken by Runner.Screen, printed texts and sprite names, opened URLs and calls sent to the
 * Java side.
 */
using System.Text.RegularExpressions;
using Xunit;

//ゲームの仕事: MainScriptをランナーが起動したとおりに
public class GameTests
{
	/// <summary>
	/// Prefix of every printed Java-side call: the class's short name after its last dot, then the
	/// method.
	/// </summary>
	const string JAVA = "java: dornetroUnityPlugin2Controller.";

	[Fact]
	public void Start_shows_the_title_with_the_ads_made_and_analytics_started () {
		string[] run = Runner.Play("look");

		Assert.Equal("[Title]", Runner.Screen(run[0]));
		// The second argument is the ad's number; the placement test below moves, shows and hides
		// the ads by these same numbers.
		Assert.Contains(JAVA + "addIMobileIcon(null, 0, 24246, 116054, 277022, ", run[0]);
		Assert.Contains(JAVA + "addIMobileIcon(null, 1, 24246, 116054, 277021, ", run[0]);
		Assert.Contains(JAVA + "addIMobile(null, 2, 24246, 116054, 277024, ", run[0]);
		Assert.Contains(JAVA + "addWebview(null, 3, http://games.example/ad.html?app_id=YOUR_WEBCLAP_APP_ID&category=moe, ", run[0]);
		Assert.Contains(JAVA + "startGoogleAnalytics(null, UA-XXXXXXXX-X)", run[0]);
		Assert.Contains(JAVA + "sendGoogleAnalyticsEvent(null, forProgrammer, start, mainScript)", run[0]);
		Assert.Contains("title_button_start [title_button_start]", run[1]);
		Assert.Contains("SoundSwitch [sound_on]", run[1]);
		// Expected in run[1], not run[0]: the runner calls Start without a frame, so Loop's
		// first-frame hooks only run in the Update after the first command.
		Assert.Contains("AppStartTimeRectangleAd", run[1]);
		Assert.Contains("FiveStarReview", run[1]);
	}

	[Fact]
	public void Title_starts_continues_restarts_links_switches_sound_and_quits () {
		string[] run = Runner.Play(
			"tap title_button_start",
			"skip; tap room1_book2; skip; back",
			"tap title_button_continue; look",
			"back; tap title_button_start",
			"tap dialog_cancel",
			"tap title_button_start; tap dialog_ok; skip; look",
			"back",
			"tap title_button_other_game; tap title_button_prof",
			"tap SoundSwitch; look",
			"tap SoundSwitch; look",
			"back; look");

		// With nothing picked up yet, start goes straight into the game.
		Assert.Equal("[Game] Room1", Runner.Screen(run[1]));
		Assert.Equal("[Title]", Runner.Screen(run[2]));
		Assert.Contains("ItemImage1 [item_1]", run[3]);
		// Once an item has been picked up, start asks through Title_Dialog first; cancelling it in
		// run[5] leaves the title showing alone.
		Assert.Equal("[Title] Title_Dialog", Runner.Screen(run[4]));
		Assert.Equal("[Title]", Runner.Screen(run[5]));
		Assert.Equal("[Game] Room1", Runner.Screen(run[6]));
		Assert.Contains("OnlyTextArea: 整个世界都在这小小的牢笼中了。", run[6]);
		// Confirming the dialog starts over, so item_1 is no longer in the bag.
		Assert.DoesNotContain("[item_1]", run[6]);
		Assert.Equal("[Title]", Runner.Screen(run[7]));
		Assert.Contains("url: http://games.example/category.html?category=escape", run[8]);
		Assert.Contains("url: http://games.example/character.html", run[8]);
		Assert.Contains("SoundSwitch [sound_off]", run[9]);
		Assert.Contains("SoundSwitch [sound_on]", run[10]);
		// Back on the title quits. The runner stops reading once the app quits, so the look after
		// it never runs and no title sprite is printed.
		Assert.Contains("quit", run[11]);
		Assert.DoesNotContain("title_button_start [", run[11]);
	}

	[Fact]
	public void Game_screen_runs_events_rooms_details_bag_banner_face_and_back_key () {
		string[] run = Runner.Play(
			"tap title_button_start; tap EventModeTapArea",
			"tap EventModeTapArea; tap EventModeTapArea; tap EventModeTapArea; wait 0.3; look",
			"wait 2; look",
			"skip; tap RoomChangeArrowLeft",
			"tap RoomChangeArrowRight; tap room1_book1",
			"tap EventModeTapArea",
			"tap room1_book2; skip; look",
			"tap ItemArea1; look",
			"tap ItemArea1; look",
			"tap RoomChangeArrowRight; tap room2_ring_box; tap RoomChangeArrowLeft",
			"tap BackToRoomArrow; tap ItemArea1; tap room2_book3_left2; skip; look",
			"tap banner",
			"back");

		Assert.Contains("OnlyTextArea: 整个世界都在这小小的牢笼中了。", run[1]);
		// Four more taps and a 0.3-second frame reach the spoken line: its voice, its text and the
		// closed-lip sprite all land in run[2].
		Assert.Contains("sound: Sound/Voice/1", run[2]);
		Assert.Contains("BigTextArea: 哇～", run[2]);
		Assert.Contains("lip [manami_kayui_lip_close]", run[2]);
		// After the 2-second wait, the 2-second length every AudioClip has is over; the test
		// expects the eye closed and the lip sprite back to open.
		Assert.Contains("eye [manami_kayui_eye_close]", run[3]);
		Assert.Contains("lip [manami_kayui_lip]", run[3]);
		// The left arrow from Room1 leads to Room4, and the right arrow in the next step returns
		// to Room1.
		Assert.Equal("[Game] Room4", Runner.Screen(run[4]));
		Assert.Equal("[Game] Room1", Runner.Screen(run[5]));
		Assert.Contains("MiniTextArea: 我很在意这本书呢", run[5]);
		// Tapping EventModeTapArea closes the short message, so it is gone from run[6].
		Assert.DoesNotContain("MiniTextArea", run[6]);
		Assert.Contains("ItemImage1 [item_1]", run[7]);
		// Tapping the same bag slot twice toggles its selection: selected base first, plain base
		// second.
		Assert.Contains("ItemArea1 [game_item_base_selected]", run[8]);
		Assert.Contains("ItemArea1 [game_item_base]", run[9]);
		Assert.Contains("[Game] Room2 Room2Detail2", run[10]);
		// Inside a detail view the room arrows are inactive or moved out, so Tap finds no
		// on-screen object with that name and prints this line.
		Assert.Contains("RoomChangeArrowLeft is not on screen", run[10]);
		Assert.Contains("MiniTextArea: 按顺序放进去!", run[11]);
		// Using the selected item in the detail view removes it from the bag.
		Assert.DoesNotContain("[item_1]", run[11]);
		Assert.Contains("url: https://play.google.com/store/apps/details?id=com.MIVATRA.pazzleCandyGirls&referrer=utm_source%3DCinderellaEscfree_yoko", run[12]);
		Assert.Equal("[Title]", Runner.Screen(run[13]));
	}

	[Fact]
	public void Hint_screen_opens_links_and_closes () {
		string[] run = Runner.Play(
			"tap title_button_start; skip; tap game_helpIcon",
			"tap hint_other_game; tap hint_download_android",
			"tap hint_back_arrow",
			"tap game_helpIcon; tap hint_back_stage");

		Assert.Equal("[Game] Room1 Hint", Runner.Screen(run[1]));
		Assert.Contains("url: http://games.example/category.html?category=escape", run[2]);
		Assert.Contains("url: https://play.google.com/store/apps/details?id=com.AND48.escapeFromCinderellaCastle", run[2]);
		Assert.Equal("[Game] Room1", Runner.Screen(run[3]));
		Assert.Equal("[Game] Room1", Runner.Screen(run[4]));
	}

	[Fact]
	public void Stage1_is_solved_through_Room3s_door_into_stage2_art () {
		string[] run = Runner.Play("tap title_button_start; look", Runner.Stage1.Replace("tap title_button_start;", "") + "; look");

		// The atlas on texture_room_2 loads a new texture when Room5 is entered. The printed name
		// is the path given to Resources.Load.
		Assert.Contains("texture_room_2 (atlas: Image/Room/room_texture2)", run[1]);
		Assert.Contains("MiniTextArea: 这些谜题是难不倒我的呀、王子♪", run[2]);
		Assert.Contains("sound: Sound/big_door", run[2]);
		Assert.Equal("[Game] Room5", Runner.Screen(run[2]));
		Assert.Contains("texture_room_2 (atlas: Image/Room/room_texture5)", run[2]);
	}

	[Fact]
	public void Stage2_ends_bad_without_the_letter_and_happy_with_it () {
		// The bad run leaves out Letter, waits 6 seconds after stage 1 and cuts Stage2's 7-second
		// wait to 1 second. Voice/18 must then be absent from bad[2].
		string[] bad = Runner.Play(Runner.Stage1, "wait 6", Runner.Stage2.Replace("wait 7", "wait 1"), Runner.Exit);
		string[] happy = Runner.Play(Runner.Stage1, Runner.Stage2, Runner.Letter, Runner.Exit);

		Assert.DoesNotContain("Voice/18", bad[2]);
		Assert.Contains("BigTextArea: 完了！完了！！完蛋了～", bad[3]);
		Assert.Contains("MiniTextArea: 啊，算是赶上了～", bad[3]);
		Assert.Contains("BigTextArea: 已经吃了5年的药了", bad[4]);
		Assert.Equal("[ClearBad]", Runner.Screen(bad[4]));
		Assert.Contains("MiniTextArea: 放在显眼的地方…", happy[3]);
		Assert.Contains("BigTextArea: 一生都在一起！！", happy[4]);
		Assert.Equal("[ClearHappy]", Runner.Screen(happy[4]));
	}

	[Fact]
	public void Clear_screens_buttons_and_back_key () {
		string all = Runner.Stage1 + ";" + Runner.Stage2;
		string[] happy = Runner.Play(all + ";" + Runner.Letter + ";" + Runner.Exit,
			"tap clear_button_review; tap clear_button_more; tap clear_button_next",
			"tap clear_button_change; look",
			"back",
			"tap title_button_continue; tap RoomChangeArrowLeft; " + Runner.Exit + "; tap clear_button_top");
		string[] bad = Runner.Play(all + ";" + Runner.Exit,
			"tap clear_button_review; tap clear_button_more",
			"tap clear_button_retry",
			"back; tap title_button_continue; tap RoomChangeArrowLeft; " + Runner.Exit + "; tap clear_button_top",
			"tap title_button_continue; tap RoomChangeArrowLeft; " + Runner.Exit + "; back");

		// The review link carries a referrer that differs between the happy and bad endings.
		Assert.Contains("url: market://details?id=stleFree8.escapeFromCinderellaCastleFree", happy[2]);
		Assert.Contains("utm_source%3DCinderellaEsc_goodclear", happy[2]);
		Assert.Contains("url: http://games.example/category.html?category=escape", happy[2]);
		// clear_button_change swaps the face and the text and then hides itself.
		Assert.Contains("clear_happy_manami_face [clear_happy_manami_face_yanndere]", happy[3]);
		Assert.Contains("clear_happy_text [clear_happy_text2]", happy[3]);
		Assert.DoesNotContain("clear_button_change [", happy[3]);
		Assert.Equal("[Title]", Runner.Screen(happy[4]));
		Assert.Equal("[Title]", Runner.Screen(happy[5]));
		Assert.Contains("url: market://details?id=stleFree8.escapeFromCinderellaCastleFree", bad[2]);
		Assert.Contains("utm_source%3DCinderellaEsc_badclear", bad[2]);
		// Retry on the bad ending goes back into the game at Room5.
		Assert.Equal("[Game] Room5", Runner.Screen(bad[3]));
		Assert.Equal("[Title]", Runner.Screen(bad[4]));
		// Both the top button and the back key lead from a clear screen to the title.
		Assert.Equal("[Title]", Runner.Screen(bad[5]));
	}

	[Fact]
	public void Ads_are_placed_per_screen_in_screen_pixels () {
		//1080x1920の画面: 720x1120のゲーム座標は1.5倍、原点は画面の中心
		string[] run = Runner.Play("tap title_button_start", "skip; tap game_helpIcon", "tap hint_back_arrow", Runner.Stage1.Replace("tap title_button_start;", "") + ";" + Runner.Stage2 + ";" + Runner.Exit);

		Assert.Contains(JAVA + "showWebview(null, 3)", run[0]);
		Assert.Contains(JAVA + "moveWebview(null, 3, 0, 1381, 1080, 252)", run[0]);
		// At 1.5x, the 720-wide stage fills 1080 pixels and a 100-high banner becomes 150. The
		// 1680-pixel stage is centred in 1920, so its bottom is at 960 + 840 = 1800, and 1650 +
		// 150 = 1800 puts the banner on that edge.
		Assert.Contains(JAVA + "moveIMobile(null, 2, 0, 1650, 1080, 150)", run[0]);
		// The icons are moved to x 1080, the screen's right edge, while the title shows; only the
		// webview is shown and hidden.
		Assert.Contains(JAVA + "moveIMobileIcon(null, 0, 1080, ", run[0]);
		Assert.Contains(JAVA + "moveIMobileIcon(null, 1, 1080, ", run[0]);
		Assert.Contains(JAVA + "hideWebview(null, 3)", run[1]);
		Assert.Contains(JAVA + "moveIMobile(null, 2, 1080, ", run[1]);
		Assert.Contains(JAVA + "moveIMobileIcon(null, 0, 0, 1432, 1080, 150)", run[1]);
		Assert.Contains(JAVA + "moveIMobileIcon(null, 1, 698, 125, 165, 150)", run[1]);
		Assert.Contains(JAVA + "moveWebview(null, 3, 0, 266, 1080, 252)", run[2]);
		Assert.Contains(JAVA + "moveIMobile(null, 2, 0, 1650, 1080, 150)", run[2]);
		Assert.Contains(JAVA + "hideWebview(null, 3)", run[3]);
		Assert.Contains(JAVA + "moveWebview(null, 3, 0, 1338, 1080, 252)", run[4]);
	}

	[Fact]
	public void Analytics_sends_one_event_per_puzzle_step () {
		string[] run = Runner.Play(Runner.Stage1, Runner.Stage2, Runner.Letter, Runner.Exit);

		string Steps (string block) {
			return string.Join(" ", Regex.Matches(block, @"sendGoogleAnalyticsEvent\(null, director, clear, (\w+)\)").Select(m => m.Groups[1].Value));
		}
		// Steps collects the step names sent with each clear event, in the order they went out;
		// the expected order follows the puzzle, not the numbers.
		Assert.Equal("2 3 4 5 6 7 8 1", Steps(run[1]));
		Assert.Equal("13 14 11 9 10 16 12 15", Steps(run[2]));
		Assert.Equal("17 18", Steps(run[3]));
		Assert.Equal("goodclear", Steps(run[4]));
	}
}
