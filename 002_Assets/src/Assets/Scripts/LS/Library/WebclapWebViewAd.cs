/*
 * A WebView the full base width, at a given y and height, that loads an ad page. The page URL is
 * built from the Android app id and category in Globals, so both must be set before this ad is
 * created.
 */
namespace com.dornetro.unityLibraries.LS
{
	//アプリのIDとカテゴリで作る広告ページのWebView
	public class WebclapWebViewAd : AdBase
	{
		public class ParamSet : IAdParamSet
		{
			public string key;
			public int y, height;

			public AdBase Create (int number) {
				return new WebclapWebViewAd(this, number);
			}
		}

		public WebclapWebViewAd (ParamSet paramSet, int number) : base(paramSet.key, number, 0, paramSet.y, (int)dornetroUnityPlugin2.BASE_WIDTH, paramSet.height) {
			// Values are joined into the URL as they are, with no escaping.
			string url = "http://games.example/ad.html?app_id=" + Globals.webclapAppIdAndroid + "&category=" + Globals.webclapAppCategory;
			dornetroUnityPlugin2.setWebview(number, url, PixelX(), PixelY(), Pixel(width), Pixel(height));
		}

		protected override void MoveTo (int pixelX, int pixelY) {
			dornetroUnityPlugin2.moveWebview(number, pixelX, pixelY, Pixel(width), Pixel(height));
		}

		protected override void OnShow () {
			base.OnShow();
			dornetroUnityPlugin2.showWebview(number);
		}

		/// <summary>
		/// Unlike the base, hiding uses hideWebview instead of moving off screen. Showing still
		/// moves the view to its stored place first, then calls showWebview.
		/// </summary>
		protected override void OnHide () {
			dornetroUnityPlugin2.hideWebview(number);
		}
	}
}
