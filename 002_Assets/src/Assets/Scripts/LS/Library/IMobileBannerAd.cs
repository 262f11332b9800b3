/*
 * An i-mobile banner the full base width and 100 units tall, centred at game x 0, y 0. It is
 * registered with the plugin in its constructor and later moved with moveIMobileBanner under the
 * same number.
 */
namespace com.dornetro.unityLibraries.LS
{
	public class IMobileBannerAd : AdBase
	{
		public class ParamSet : IAdParamSet
		{
			public string key;
			public int android_mediaId, android_spotId;

			public AdBase Create (int number) {
				return new IMobileBannerAd(this, number);
			}
		}

		//画面の幅いっぱいのバナー
		public IMobileBannerAd (ParamSet paramSet, int number) : base(paramSet.key, number, 0, 0, (int)dornetroUnityPlugin2.BASE_WIDTH, 100) {
			// PixelX and PixelY already use the stored x, y, width and height, so the base
			// constructor has to run first.
			dornetroUnityPlugin2.setIMobileBanner(number, paramSet.android_mediaId, paramSet.android_spotId, 0, 0, PixelX(), PixelY(), Pixel(width), Pixel(height));
		}

		protected override void MoveTo (int pixelX, int pixelY) {
			dornetroUnityPlugin2.moveIMobileBanner(number, pixelX, pixelY, Pixel(width), Pixel(height));
		}
	}
}
