/*
 * Drives the game host as a child process. Each test's segments are expanded into commands,
 * written to the host's standard input, and the captured output is cut back into one block per
 * segment. Shared routes for both stages are string constants that tests concatenate, trim or
 * splice. A segment may mix semicolons and newlines, since both separate commands. Screen picks
 * the current layout line out of a block.
 */
using System.Diagnostics;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//ランナーを利用者と同じく起動してコマンドを打つ(毎回新しいアプリとして)
static class Runner
{
	//"skip" はイベントの "@" を最後まで進める
	static IEnumerable<string> Commands (string segment) {
		// Pieces are trimmed and empty ones dropped, so doubled separators and the indentation
		// inside the verbatim constants yield no commands.
		foreach (string command in segment.Split(';', '\n').Select(c => c.Trim()).Where(c => c.Length > 0)) {
			if (command == "skip") {
				// Each skip always becomes 25 taps, so "tap a; skip" yields 26 commands.
				for (int i = 0; i < 25; i++) {
					yield return "tap EventModeTapArea";
				}
			} else {
				yield return command;
			}
		}
	}

	//[0]は起動時、[i]はi番目の区切りのコマンドの出力
	public static string[] Play (params string[] segments) {
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "UnityHost.dll")) {
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			StandardOutputEncoding = Encoding.UTF8,
		};
		using (Process runner = Process.Start(start)) {
			// Reading starts before any input is written, so the host cannot block on a full
			// output pipe while commands are still being sent.
			Task<string> output = runner.StandardOutput.ReadToEndAsync();
			List<int> counts = new List<int>();
			foreach (string segment in segments) {
				string[] commands = Commands(segment).ToArray();
				// The count after skip expansion is what later slices the output into segments.
				counts.Add(commands.Length);
				foreach (string command in commands) {
					runner.StandardInput.WriteLine(command);
				}
			}
			// Input is closed only after every segment is written, giving the host one continuous
			// stream followed by end of input.
			runner.StandardInput.Close();
			runner.WaitForExit();
			// Any "exception:" text anywhere in the output fails the test before slicing.
			Assert.DoesNotContain("exception:", output.Result);

			// The leading newline lets a prompt at the very start split as well. blocks[0] is the
			// output before the first prompt, and each later block is taken as one command's
			// output.
			string[] blocks = ("\n" + output.Result).Split("\n> ");
			List<string> result = new List<string>(){ blocks[0] };
			int next = 1;
			// With counts 3 and 2, result[1] joins blocks 1–3 and result[2] joins blocks 4–5,
			// putting the separators back. If blocks run short, Take returns fewer and later
			// entries come out empty.
			foreach (int count in counts) {
				result.Add(string.Join("\n> ", blocks.Skip(next).Take(count)));
				next += count;
			}
			return result.ToArray();
		}
	}

	//出力の最後の画面の行: "[レイアウト] サブレイアウト"
	public static string Screen (string block) {
		// Last with a predicate throws when no line starts with "[", so a block without a screen
		// line fails the test.
		return block.Split('\n').Last(line => line.StartsWith("[")).Trim();
	}

	//ステージ1: 本(アイテム1)は最後まで持っておく
	public const string Stage1ToCandle = @"
		tap title_button_start; skip; tap room1_book2; skip
		tap RoomChangeArrowRight; tap room2_ring_box; tap room2detail2_handle; skip; tap BackToRoomArrow
		tap RoomChangeArrowRight; tap RoomChangeArrowRight; tap room4_tansu; tap ItemArea2; tap room4detail2_slide_hole; skip
		tap room4detail2_slide_handle; tap room4detail2_slide_oil; skip; tap BackToRoomArrow
		tap RoomChangeArrowLeft; tap room3_stand; tap ItemArea2; tap room3detail1_screw1; skip; tap BackToRoomArrow
		tap room3_box2; tap room3detail2_key; skip; tap BackToRoomArrow
		tap RoomChangeArrowLeft; tap RoomChangeArrowLeft; tap ItemArea2; tap room1_door_close; skip; tap room1_ladder; skip
		tap RoomChangeArrowRight; tap ItemArea2; tap room_background_floor1; skip; tap room2_match; skip
		tap RoomChangeArrowRight; tap RoomChangeArrowRight; tap ItemArea2; tap room4_candle; skip";

	/// <summary>
	/// Opens with the route into the sword view as exact text, so that it can be removed by
	/// Replace.
	/// </summary>
	public const string Stage1ToRingBase = @"
		tap RoomChangeArrowLeft; tap RoomChangeArrowLeft; tap room2_sword2; skip
		tap sword2; tap sword2; tap sword2; tap sword3; tap sword3; tap sword4; skip; tap BackToRoomArrow; skip
		tap room2_sword_panel_hole; tap room2detail4_banana1; skip; tap room2detail4_remote; skip; tap room2detail4_apple_red; skip; tap BackToRoomArrow
		tap RoomChangeArrowRight; tap RoomChangeArrowRight; tap room4_sofa; tap ItemArea2; tap room4detail3_car; tap BackToRoomArrow; skip
		tap RoomChangeArrowLeft; tap RoomChangeArrowLeft; tap room2_car1; tap room2detail1_key; skip; tap BackToRoomArrow
		tap RoomChangeArrowRight; tap room3_plant1; tap ItemArea3; tap room3detail2_plant; skip; tap room3detail2_ring; skip; tap BackToRoomArrow
		tap RoomChangeArrowLeft; tap room2_ring_box; tap ItemArea3; tap room2detail2_base; skip";

	public const string Stage1Rest = @"
		tap ring3; tap ring2; tap ring2; tap ring2; tap ring1; tap ring1; skip; tap BackToRoomArrow
		tap RoomChangeArrowRight; tap RoomChangeArrowRight; tap room4_box_open; tap room4detail1_driver; skip; tap BackToRoomArrow
		tap RoomChangeArrowLeft; tap ItemArea3; tap room3_door_close_key_plate; skip; tap ItemArea2; tap room3_door_close_key_hole; skip";

	public const string Book = "tap RoomChangeArrowLeft; tap ItemArea1; tap room2_book3_left2; skip; tap RoomChangeArrowRight";

	public const string Door = "tap room3_door_close; tap room3_door_open";

	/// <summary>
	/// Joined with ";" so each piece's last command stays apart from the next piece's first. Book +
	/// ";" occurs only once here, which lets a test cut it out.
	/// </summary>
	public const string Stage1 = Stage1ToCandle + ";" + Stage1ToRingBase + ";" + Stage1Rest + ";" + Book + ";" + Door;

	//ステージ2: 最後の扉を開けるまで(手紙はまだ)
	public const string Stage2ToKeypad = @"
		wait 7; skip
		tap room5_onion; skip; tap room5_billboard1; skip; tap room5_hole_remote; skip; tap ItemArea3; tap room5_mouse; tap BackToRoomArrow; skip
		tap room5_base; skip; tap panel1; tap panel2; tap panel2; tap panel2; tap panel2; tap panel2; tap panel3; tap panel3; tap panel3; tap room5detail7_button_ok; skip; tap BackToRoomArrow
		tap RoomChangeArrowRight; tap room6_ladder; skip; tap room6_hole_glass; skip; tap room6_cat2; skip
		tap room6_base; skip; tap panel1; tap panel2; tap panel2; tap panel2; tap panel2; tap panel2; tap panel2; tap panel2; tap panel2
		tap panel3; tap panel3; tap panel3; tap panel3; tap panel3; tap panel3; tap room6detail2_button_ok; skip; tap BackToRoomArrow; skip
		tap room6_clock_dial1; skip; tap button0; tap button2; tap button3; tap button5; tap button_judge; skip; tap BackToRoomArrow
		tap RoomChangeArrowRight; tap ItemArea3; tap room_background_floor2; skip
		tap room7_deer; tap ItemArea1; tap room7detail1_deer; skip; tap ItemArea2; tap room7detail1_onion; skip; tap ItemArea4; tap room7detail1_deer_tear; skip; tap BackToRoomArrow
		tap room7_hole_roupe; skip
		tap RoomChangeArrowRight; tap ItemArea2; tap room5_leaf; tap BackToRoomArrow; tap room5_table; tap room5detail1_card; skip; tap BackToRoomArrow; tap ItemArea1; tap room5_flower1; skip
		tap RoomChangeArrowLeft; tap room7_deer; tap ItemArea5; tap room7detail1_deer_horn; skip; tap room7detail1_pen; skip; tap BackToRoomArrow";

	/// <summary>
	/// Enters 7179, judges, returns to the room and taps the door.
	/// </summary>
	public const string Keypad = "tap room7_keypad; skip; tap button7; tap button1; tap button7; tap button9; tap button_judge; skip; tap BackToRoomArrow; tap room7_door_close";

	public const string Stage2 = Stage2ToKeypad + ";" + Keypad;

	//手紙を置いてから出るとハッピーエンド
	public const string Letter = "tap RoomChangeArrowLeft; tap room6_book; tap ItemArea1; tap room6detail1_book1; skip; tap BackToRoomArrow; tap ItemArea2; tap room6_cat3; skip; tap RoomChangeArrowRight";

	public const string Exit = "tap room7_door_open; skip";
}
