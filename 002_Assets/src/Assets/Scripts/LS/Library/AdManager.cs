/*
 * Keeps one shared list of ads and shows, hides or moves them per screen. Each ad holds its place
 * in game units and converts it to screen pixels whenever it moves. Hiding parks an ad at the
 * right edge of the screen, and subclasses supply MoveTo to reach the plugin.
 */
using System;
using System.Collections.Generic;

namespace com.dornetro.unityLibraries.LS
{
	//広告の設定: 追加した順に番号をつけて作る
	public interface IAdParamSet
	{
		AdBase Create (int number);
	}

	//画面ごとの広告の表示・非表示・移動をプラグインで
	public class AdManager
	{
		static AdManager instance;
		List<AdBase> ads = new List<AdBase>();

		public static AdManager GetInstance () {
			if (instance == null) {
				instance = new AdManager();
			}
			return instance;
		}

		public void Init (int publisherId) {
			dornetroUnityPlugin2.setIMobilePublisherId(publisherId);
		}

		public void Add (IAdParamSet[] paramSets) {
			foreach (IAdParamSet paramSet in paramSets) {
				// ads.Count before the add is the new ad's plugin number. Two Add calls of two
				// sets each number them 0, 1 and then 2, 3.
				ads.Add(paramSet.Create(ads.Count));
			}
		}

		//指定した広告だけ表示、ほかは非表示
		public void ShowSelect (params string[] keys) {
			foreach (AdBase ad in ads) {
				// Keys that match no ad are ignored. Every ad whose key is not listed is hidden.
				if (Array.IndexOf(keys, ad.key) >= 0) {
					ad.Show();
				} else {
					ad.Hide();
				}
			}
		}

		public void HideAll () {
			foreach (AdBase ad in ads) {
				ad.Hide();
			}
		}

		public AdBase Get (string key) {
			return ads.Find(ad => ad.key == key);
		}
	}

	//x, y はゲームの座標(中心が原点、上が+)、プラグインには画面のピクセル(左上が原点)で渡す
	public abstract class AdBase
	{
		public string key;
		protected int number, x, y, width, height;
		/// <summary>
		/// Ads start as shown, so a Show before any Hide does nothing.
		/// </summary>
		bool shown = true;

		protected AdBase (string key, int number, int x, int y, int width, int height) {
			this.key = key;
			this.number = number;
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public void Move (int x, int y) {
			this.x = x;
			this.y = y;
			// A hidden ad only stores the new place; OnShow moves it there when it is shown again.
			if (shown) {
				MoveTo(PixelX(), PixelY());
			}
		}

		public void Show () {
			if (!shown) {
				shown = true;
				OnShow();
			}
		}

		public void Hide () {
			if (shown) {
				shown = false;
				OnHide();
			}
		}

		protected virtual void OnShow () {
			MoveTo(PixelX(), PixelY());
		}

		//i-mobileには非表示が無いので画面の外へ
		protected virtual void OnHide () {
			MoveTo(dornetroUnityPlugin2.getScreenWidth(), PixelY());
		}

		protected abstract void MoveTo (int pixelX, int pixelY);

		protected static int Pixel (int size) {
			return dornetroUnityPlugin2.getRatioCalculatedSize(size);
		}

		protected int PixelX () {
			// Centre of the screen plus x, minus half the width. With a 1080 screen, x 0 and
			// Pixel(width) 1080, this gives 540 + 0 - 540 = 0, the left edge.
			return dornetroUnityPlugin2.getScreenWidth() / 2 + Pixel(x) - Pixel(width) / 2;
		}

		protected int PixelY () {
			// y is subtracted because game y grows upward while pixel y grows downward.
			return dornetroUnityPlugin2.getScreenHeight() / 2 - Pixel(y) - Pixel(height) / 2;
		}
	}
}
