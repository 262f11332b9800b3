/*
 * Swaps the sprite name of an object's UISprite, or the texture and sprite data of its UIAtlas,
 * both loaded from Resources.
 */
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	public class ImageUtils
	{
		public static void ChangeSprite (GameObject target, string spriteName) {
			// The target must carry a UISprite, since GetComponent gives null otherwise.
			target.GetComponent<UISprite>().spriteName = spriteName;
		}

		public static void ChangeSprite (Transform target, string spriteName) {
			ChangeSprite(target.gameObject, spriteName);
		}

		//アトラスのテクスチャとスプライトデータを差し替える
		public static void ChangeAtlasTexture (GameObject target, string texturePath, string dataPath) {
			UIAtlas atlas = target.GetComponent<UIAtlas>();
			atlas.spriteMaterial.mainTexture = Resources.Load<Texture2D>(texturePath);
			// The texture is replaced before the sprite data is loaded into the same atlas.
			NGUIJson.LoadSpriteData(atlas, Resources.Load<TextAsset>(dataPath));
		}
	}
}
