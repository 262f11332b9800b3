// Stand-in for NGUI (the Unity UI kit the game draws with), not rebuilt: sprites, labels, the atlas and
// the button message's trigger, only the members called. Taps reach a button as NGUI's "OnClick" message
// (GameObject.SendMessage), which the runner in stubs/UnityHost sends.
using System.Text.Json;
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIAtlas : MonoBehaviour
{
	public class Sprite
	{
		public string name;
	}

	public Material spriteMaterial = new Material();
	public List<Sprite> spriteList = new List<Sprite>();
}

public class UIButtonMessage : MonoBehaviour
{
	/// <summary>
	/// Stub has only OnClick; NGUI's Trigger also has press and hover.
	/// </summary>
	public enum Trigger
	{
		OnClick,
	}
}

public class NGUIJson
{
	//TexturePackerのJSON("frames")からアトラスのスプライト一覧を作る
	public static void LoadSpriteData (UIAtlas atlas, TextAsset asset) {
		atlas.spriteList.Clear();
		if (asset.text.Length == 0) {
			return;
		}
		using (JsonDocument data = JsonDocument.Parse(asset.text)) {
			foreach (JsonProperty frame in data.RootElement.GetProperty("frames").EnumerateObject()) {
				atlas.spriteList.Add(new UIAtlas.Sprite(){ name = Path.GetFileNameWithoutExtension(frame.Name) });
			}
		}
	}
}
