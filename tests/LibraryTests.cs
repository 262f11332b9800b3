/*
 * Unit tests for the LS library on a small hierarchy built in the constructor. Camera holds the LS
 * layout with its BlackOut, the Title and Game layouts, and a dialog under Title.
 */
using com.dornetro.unityLibraries.LS;
using UnityEngine;
using Xunit;

//LSライブラリのルール
public class LibraryTests
{
	/// <summary>
	/// Records the order in which the library calls a scenery.
	/// </summary>
	class Scenery : ISceneryBase
	{
		public List<string> calls = new List<string>();

		public void Initialize () {
			calls.Add("Initialize");
		}

		public void OnChangeScenery () {
			calls.Add("OnChangeScenery");
		}

		public void Loop () {
			calls.Add("Loop");
		}
	}

	static GameObject Child (GameObject parent, string name) {
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	Scenery title = new Scenery(), game = new Scenery();
	GameObject camera = new GameObject("Camera"), titleLayout, gameLayout, dialog, blackOut;
	LSMonoBehaviour main;

	public LibraryTests () {
		GameObject ls = Child(camera, "Layout_LS");
		blackOut = Child(ls, "BlackOut");
		titleLayout = Child(camera, "Layout_Title");
		gameLayout = Child(camera, "Layout_Game");
		dialog = Child(titleLayout, "Layout_Title_Dialog");
		// Control's registries are static and outlive each test instance, so they are emptied
		// before being filled again.
		Control.layouts.Clear();
		Control.subLayouts.Clear();
		Control.scripts.Clear();
		Control.layouts["Title"] = titleLayout;
		Control.layouts["Game"] = gameLayout;
		Control.scripts["Title"] = title;
		Control.scripts["Game"] = game;
		Control.subLayouts["Title_Dialog"] = dialog;
		Control.gameFirstScenery = "Title";
		main = camera.AddComponent<LSMonoBehaviour>();
		// Needed before GameStart, which hides the black-out through Effect.blackOut.
		main.Set_LS_Layout(ls);
		// Input.keyDown is static too; resetting it keeps an earlier test's key out of the first
		// Loop.
		Input.keyDown = KeyCode.None;
	}

	[Fact]
	public void GameStart_initializes_once_hides_sub_layouts_shows_the_first_scenery_and_ends_the_black_out () {
		Effect.InstantBlackOut();
		Assert.True(blackOut.activeSelf);

		main.GameStart();

		// Every scenery is initialized, but only the first one, Title, also gets OnChangeScenery.
		Assert.Equal(new[]{ "Initialize", "OnChangeScenery" }, title.calls);
		Assert.Equal(new[]{ "Initialize" }, game.calls);
		Assert.False(dialog.activeSelf);
		Assert.True(titleLayout.activeSelf);
		Assert.False(gameLayout.activeSelf);
		Assert.False(blackOut.activeSelf);
	}

	[Fact]
	public void changeScenery_shows_that_layout_only_and_loops_its_scenery () {
		main.GameStart();
		Control.changeScenery("Game");
		main.Loop();

		Assert.False(titleLayout.activeSelf);
		Assert.True(gameLayout.activeSelf);
		Assert.Equal(new[]{ "Initialize", "OnChangeScenery", "Loop" }, game.calls);
		Assert.DoesNotContain("Loop", title.calls);
	}

	[Fact]
	public void The_back_key_runs_the_event_set_last () {
		List<string> ran = new List<string>();
		main.GameStart();
		Control.SetBackKeyEvent(() => ran.Add("first"));
		Control.SetBackKeyEvent(() => ran.Add("last"));
		// A frame without the key runs nothing. The Escape frame then runs only the action set
		// last, since each set overwrites backKeyEvent.
		main.Loop();
		Input.keyDown = KeyCode.Escape;
		main.Loop();

		Assert.Equal(new[]{ "last" }, ran);
	}

	[Fact]
	public void Setting_a_click_again_replaces_the_earlier_action () {
		int first = 0, last = 0;
		GameObject button = Child(gameLayout, "button");
		ClickEvent.SetOnClickEvent(button, () => first++);
		// The Transform overload finds the same component on the object, so this replaces the
		// first action.
		ClickEvent.SetOnClickEvent(button.transform, () => last++, UIButtonMessage.Trigger.OnClick);
		button.SendMessage("OnClick");

		Assert.Equal(0, first);
		Assert.Equal(1, last);
	}

	[Fact]
	public void Children_are_found_and_set_at_any_depth () {
		GameObject deep = Child(Child(gameLayout, "room"), "room_item");
		Control.SetChildrenActive(camera, false);

		// The lookup finds room_item by name two levels down.
		Assert.Same(deep, GameObjectUtils.FindAllChildrenGameObject(gameLayout)["room_item"]);
		Assert.False(deep.activeSelf);
		Assert.False(titleLayout.activeSelf);
	}

	[Fact]
	public void A_flag_never_set_reads_false_and_ResetAllData_starts_a_new_game () {
		Globals.init();
		// Reading a flag that was never set gives false rather than throwing.
		Assert.False(Globals.flags["never_set"]);
		Globals.flags["item1Get"] = true;
		Globals.itemBag[1] = 1;
		Globals.selectedItem = 1;

		Globals.ResetAllData();

		Assert.False(Globals.flags["item1Get"]);
		Assert.All(Globals.itemBag, item => Assert.Equal(0, item));
		Assert.Equal(0, Globals.selectedItem);
	}

	[Fact]
	public void ChangeAtlasTexture_gives_the_atlas_the_texture_from_its_path () {
		GameObject textures = Child(new GameObject("Textures"), "texture_room_2");
		UIAtlas atlas = textures.AddComponent<UIAtlas>();

		ImageUtils.ChangeAtlasTexture(textures, "Image/Room/room_texture5", "Image/Room/room_texture5_text");

		Assert.Equal("Image/Room/room_texture5", atlas.spriteMaterial.mainTexture.name);
	}

	[Fact]
	public void Sound_plays_per_channel_and_is_silent_while_switched_off () {
		Transform button = Child(titleLayout, "SoundSwitch").transform;
		button.gameObject.AddComponent<UISprite>();
		Time.time = 100;
		Sound.PlaySE("Sound/Voice/1", 0);
		Sound.PlaySE("Sound/Item_get", 1);
		Sound.StopSE(1);
		// Channels are independent: stopping channel 1 leaves channel 0 playing.
		Assert.True(Sound.IsPlayingSE(0));
		Assert.False(Sound.IsPlayingSE(1));

		// Passing false switches sound off: the playing channel stops and new plays stay silent.
		// Passing true, as next, leaves sound off and only shows sound_off; a second false
		// switches sound back on.
		Sound.SoundEnableToggle(button, "sound_on", "sound_off", false);
		Assert.False(Sound.IsPlayingSE(0));
		Sound.PlaySE("Sound/Voice/2", 0);
		Assert.False(Sound.IsPlayingSE(0));
		Sound.SoundEnableToggle(button, "sound_on", "sound_off", true);
		Assert.Equal("sound_off", button.GetComponent<UISprite>().spriteName);

		Sound.SoundEnableToggle(button, "sound_on", "sound_off", false);
		Sound.PlaySE("Sound/Voice/2", 0);
		Assert.True(Sound.IsPlayingSE(0));
		Assert.Equal("sound_on", button.GetComponent<UISprite>().spriteName);
		// Clips last 2 seconds, so 3 seconds later channel 0 is no longer playing.
		Time.time += 3;
		Assert.False(Sound.IsPlayingSE(0));
	}
}
