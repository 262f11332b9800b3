/*
 * Checks puzzle rules by starting a fresh host through Runner.Play, replaying scripted routes from
 * the title screen, and searching each segment's output block for text, image and screen lines.
 * Later segments inherit whatever state the earlier ones left.
 */
using Xunit;

//謎のルール: 違うアイテム、アイテム欄がいっぱい、順番違いのリセット、部屋の一周
public class PuzzleTests
{
	[Fact]
	public void A_wrong_item_is_refused_and_kept () {
		// Segment 1 uses slot 1, holding the book just picked up, on the room1 door. Segment 2
		// moves two rooms right and taps the screw with no item selected.
		string[] run = Runner.Play(
			"tap title_button_start; skip; tap room1_book2; skip; tap ItemArea1; tap room1_door_close; look",
			"skip; tap RoomChangeArrowRight; tap RoomChangeArrowRight; tap room3_stand; tap room3detail1_screw1");

		Assert.Contains("MiniTextArea: 困扰了，好像被锁住了啊", run[1]);
		// The door keeps its closed image and ItemImage1 still shows item_1, so the refused item
		// was not used up.
		Assert.Contains("room1_door_close [room1_door_close]", run[1]);
		Assert.Contains("ItemImage1 [item_1]", run[1]);
		Assert.Contains("MiniTextArea: 好紧啊!", run[2]);
	}

	[Fact]
	public void A_full_bag_takes_nothing_more () {
		//本を使わずにステージ2へ: 本と4つでいっぱい
		string stage1WithBook = Runner.Stage1.Replace(Runner.Book + ";", "");
		string[] run = Runner.Play(stage1WithBook,
			"wait 7; skip; tap room5_onion; skip; tap room5_billboard1; skip; tap room5_hole_remote; skip",
			"tap RoomChangeArrowLeft",
			"tap RoomChangeArrowLeft; tap room6_ladder; skip; tap room6_hole_glass; look",
			"tap RoomChangeArrowRight; tap RoomChangeArrowRight");

		// run[3] is the single left tap from room5, and it lands in Room7.
		Assert.Equal("[Game] Room7", Runner.Screen(run[3]));
		Assert.Contains("OnlyTextArea: ！道具栏已经满了。请先使用道具吧。", run[4]);
		Assert.Contains("room6_hole_glass [room6_hole_glass]", run[4]);
		Assert.DoesNotContain("[item_16]", run[4]);
		Assert.Equal("[Game] Room5", Runner.Screen(run[5]));
	}

	[Fact]
	public void Room2s_swords_reset_on_leaving_and_its_rings_on_a_wrong_ring () {
		// The ring segment replays Stage1ToRingBase minus its opening route into the sword view,
		// since segment 3 already left the game there. ring1 right after ring3 breaks Stage1Rest's
		// order.
		string[] run = Runner.Play(Runner.Stage1ToCandle,
			"tap RoomChangeArrowLeft; tap RoomChangeArrowLeft; tap room2_sword2; skip; tap sword2; look",
			"tap BackToRoomArrow; tap room2_sword2; skip; look",
			Runner.Stage1ToRingBase.Replace("tap RoomChangeArrowLeft; tap RoomChangeArrowLeft; tap room2_sword2; skip", "") + "; tap ring3; look",
			"tap ring1; look");

		Assert.Contains("sword2 [room2detail3_sword22]", run[2]);
		Assert.Contains("sword2 [room2detail3_sword21]", run[3]);
		Assert.Contains("room2detail2_pearl1_h [", run[4]);
		Assert.DoesNotContain("room2detail2_pearl1_h [", run[5]);
		Assert.Contains("room2detail2_pearl1 [", run[5]);
		// The director clear line must be missing after the wrong ring.
		Assert.DoesNotContain("director, clear, 7", run[5]);
	}

	[Fact]
	public void Room7s_keypad_resets_on_a_wrong_code_and_keeps_the_door_shut () {
		string[] run = Runner.Play(Runner.Stage1, Runner.Stage2ToKeypad,
			"tap room7_keypad; skip; tap button1; tap button7; tap button7; tap button9; look",
			"tap button_judge; look",
			"tap BackToRoomArrow; tap room7_door_close");

		Assert.Contains("answer1 [number1]", run[3]);
		Assert.Contains("answer4 [number9]", run[3]);
		Assert.Contains("answer1 [number_hatena]", run[4]);
		Assert.Contains("answer4 [number_hatena]", run[4]);
		Assert.Contains("MiniTextArea: 门打开了…", run[5]);
		// The wrong code leaves no big_door image when the door is tapped.
		Assert.DoesNotContain("big_door", run[5]);
	}
}
