// Stand-in for the Unity engine (UnityEngine.dll), not rebuilt: screen, time, input, logs, URLs,
// resources and sound, only the members called. What goes out (logs, URLs, sounds, quitting) is
// printed and recorded; the runner (stubs/UnityHost) sets the screen, the time and the keys.

namespace UnityEngine
{
	public class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}

	public class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public class Random
	{
		static System.Random random = new System.Random();

		public static int Range (int min, int max) {
			return random.Next(min, max);
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
	}

	public class Input
	{
		//このフレームで押されたキー(Androidの戻るキーはEscape)
		public static KeyCode keyDown;

		public static bool GetKeyDown (KeyCode key) {
			return keyDown == key;
		}
	}

	public class Debug
	{
		public static List<string> logs = new List<string>();

		public static void Log (object message) {
			logs.Add("" + message);
			Console.WriteLine("log: " + message);
		}

		public static void LogError (object message) {
			logs.Add("" + message);
			Console.WriteLine("error: " + message);
		}
	}

	public class Application
	{
		public static List<string> openedURLs = new List<string>();
		public static bool quitRequested;

		public static void OpenURL (string url) {
			openedURLs.Add(url);
			Console.WriteLine("url: " + url);
		}

		public static void Quit () {
			quitRequested = true;
			Console.WriteLine("quit");
		}
	}

	//アート・サウンドのファイルは無いので、パス名の空の素材を返す
	public class Resources
	{
		public static T Load<T> (string path) where T : Object, new() {
			T asset = new T();
			asset.name = path;
			return asset;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class TextAsset : Object
	{
		public string text = "";
	}

	public class AudioClip : Object
	{
		//空の素材は2秒の無音
		public float length = 2f;
	}

	public class AudioSource : Component
	{
		float startTime;
		bool playing;

		public AudioClip clip;

		public bool isPlaying {
			get { return playing && Time.time - startTime < clip.length; }
		}

		public void Play () {
			playing = true;
			startTime = Time.time;
			Console.WriteLine("sound: " + clip.name);
		}

		public void Stop () {
			playing = false;
		}
	}
}
