// Stand-in for the Unity player and the game's scene (not rebuilt): it builds the scene from scene.txt,
// puts MainScript on it, calls Start(), then reads typed commands, each followed by one Update() frame:
//   tap NAME      NGUI's OnClick on that object, if it is on screen (active and not moved out)
//   back          Android's back key
//   look          what is on screen, with sprite names
//   wait SECONDS  time passes (the frame lasts that long)
// After each it prints the screen and the texts; what went out (URLs, plugin calls, sounds, logs) is printed
// as it happens. It ends at the end of the input or when the app quits.
using com.dornetro.unityLibraries.LS;
using UnityEngine;

class Program
{
	const float FRAME = 1f / 30;
	static List<Transform> roots = new List<Transform>();

	static void Main () {
		Dictionary<string, GameObject> scene = new Dictionary<string, GameObject>();
		foreach (string line in File.ReadLines(Path.Combine(AppContext.BaseDirectory, "scene.txt"))) {
			if (line.Length == 0 || line[0] == '#') {
				continue;
			}
			string[] words = line.Split(' ');
			GameObject go = Make(words[0], scene);
			if (words.Length > 1 && words[1] == "UISprite") {
				go.AddComponent<UISprite>().spriteName = go.name;
			} else if (words.Length > 1 && words[1] == "UILabel") {
				go.AddComponent<UILabel>();
			} else if (words.Length > 1 && words[1] == "UIAtlas") {
				go.AddComponent<UIAtlas>();
			}
		}

		MainScript main = GameObject.Find("Camera").AddComponent<MainScript>();
		Time.deltaTime = FRAME;
		Run(() => main.SendMessage("Start"));
		PrintScreen();

		string command;
		while (!Application.quitRequested && (command = Console.ReadLine()) != null) {
			if (Console.IsInputRedirected) {
				Console.WriteLine("> " + command);
			}
			string[] words = command.Trim().Split(' ', 2);
			string argument = words.Length > 1 ? words[1].Trim() : "";
			if (words[0] == "tap") {
				Run(() => Tap(argument));
			} else if (words[0] == "back") {
				Input.keyDown = KeyCode.Escape;
			} else if (words[0] == "look") {
				Look();
			} else if (words[0] == "wait" && float.TryParse(argument, out float seconds)) {
				Time.deltaTime = seconds;
			} else {
				Console.WriteLine("commands: tap NAME, back, look, wait SECONDS");
				continue;
			}
			Time.time += Time.deltaTime;
			Run(() => main.SendMessage("Update"));
			Input.keyDown = KeyCode.None;
			Time.deltaTime = FRAME;
			PrintScreen();
		}
	}

	static GameObject Make (string path, Dictionary<string, GameObject> scene) {
		GameObject go;
		if (!scene.TryGetValue(path, out go)) {
			int slash = path.LastIndexOf('/');
			go = new GameObject(path.Substring(slash + 1));
			if (slash < 0) {
				roots.Add(go.transform);
			} else {
				go.transform.parent = Make(path.Substring(0, slash), scene).transform;
			}
			scene[path] = go;
		}
		return go;
	}

	//Unityと同じく、例外はログに出してゲームは続ける
	static void Run (Action action) {
		try {
			action();
		} catch (Exception e) {
			Console.WriteLine("exception: " + e);
		}
	}

	static IEnumerable<Transform> OnScreen () {
		return roots.SelectMany(root => root.SelfAndDescendants()).Where(t => t.gameObject.activeInHierarchy && !MovedOut(t));
	}

	//ObjectMoveOutで画面の外(x=1500)に出したもの
	static bool MovedOut (Transform t) {
		return t != null && (t.localPosition.x >= 1500 || MovedOut(t.parent));
	}

	static void Tap (string name) {
		Transform target = OnScreen().FirstOrDefault(t => t.name == name);
		if (target == null) {
			Console.WriteLine(name + " is not on screen");
			return;
		}
		target.SendMessage("OnClick");
	}

	static void Look () {
		foreach (Transform t in OnScreen()) {
			UISprite sprite = t.GetComponent<UISprite>();
			UIAtlas atlas = t.GetComponent<UIAtlas>();
			if (sprite != null) {
				Console.WriteLine("  " + t.name + " [" + sprite.spriteName + "]");
			} else if (atlas != null && atlas.spriteMaterial.mainTexture != null) {
				Console.WriteLine("  " + t.name + " (atlas: " + atlas.spriteMaterial.mainTexture + ")");
			}
		}
	}

	static void PrintScreen () {
		string layout = Control.layouts.Where(l => l.Value.activeSelf).Select(l => l.Key).FirstOrDefault();
		string[] subLayouts = Control.subLayouts.Where(l => l.Value.activeInHierarchy).Select(l => l.Key).ToArray();
		Console.WriteLine("[" + layout + "] " + string.Join(" ", subLayouts));
		foreach (Transform t in OnScreen()) {
			UILabel label = t.GetComponent<UILabel>();
			if (label != null && label.text.Trim().Length > 0) {
				Console.WriteLine(t.name + ": " + label.text);
			}
		}
	}
}
