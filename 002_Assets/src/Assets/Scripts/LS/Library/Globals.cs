/*
 * Holds the game's shared state in statics: flags, the item bag, the selection and room, and the
 * app ids set at startup. ResetAllData clears the flags, the bag and the selection, but keeps
 * nowRoom and the ids.
 */
using System.Collections.Generic;

namespace com.dornetro.unityLibraries.LS
{
	//フラグ: 一度も立てていないフラグはfalse
	public class Flags : Dictionary<string, bool>
	{
		public new bool this[string key] {
			get {
				bool value;
				// A missing key reads false and is not added to the table.
				return TryGetValue(key, out value) && value;
			}
			set { base[key] = value; }
		}
	}

	public class Globals
	{
		public static Flags flags = new Flags();
		//アイテム欄 1～5 (0は空)
		public static int[] itemBag = new int[6];
		public static int selectedItem;
		public static int nowRoom;

		public static string androidPackage;
		public static string appAppleId;
		public static bool debugMode;
		public static string webclapAppCategory;
		public static string webclapAppIdAndroid;
		public static string webclapAppIdIOS;

		public static void init () {
			ResetAllData();
		}

		//新しいゲーム: フラグを全部false、アイテム欄を空、選択なし
		public static void ResetAllData () {
			flags.Clear();
			// A new array rather than a cleared one, so code holding the old array keeps its
			// contents.
			itemBag = new int[6];
			selectedItem = 0;
		}

		public static void SetWebclapAppIDs (string android, string iOS) {
			webclapAppIdAndroid = android;
			webclapAppIdIOS = iOS;
		}
	}
}
