/*
 * Icon ad whose settings sit in ParamSet. Create turns them into an ad under a given number, and
 * the constructor passes that number to the plugin with every call.
 */
namespace com.dornetro.unityLibraries.LS
{
	public class IMobileIconAd : AdBase
	{
		public class ParamSet : IAdParamSet
		{
			public string key;
			public int android_mediaId, android_spotId;
			public bool titleEnable;
			public int x, y, width = (int)dornetroUnityPlugin2.BASE_WIDTH, height = 100;
			//i-mobileのアイコンの数と大きさの標準
			public int iconNums = 4, size = 57;

			public AdBase Create (int number) {
				return new IMobileIconAd(this, number);
			}
		}

		public IMobileIconAd (ParamSet paramSet, int number) : base(paramSet.key, number, paramSet.x, paramSet.y, paramSet.width, paramSet.height) {
			// Icon count, size and title flag are sent before setIMobileIconBanner, the call that
			// adds the banner on the Java side.
			dornetroUnityPlugin2.setIMobileIconBanner_Number(number, paramSet.iconNums);
			dornetroUnityPlugin2.setIMobileIconBanner_Size(number, paramSet.size);
			dornetroUnityPlugin2.setIMobileIconBanner_TitleEnable(number, paramSet.titleEnable);
			dornetroUnityPlugin2.setIMobileIconBanner(number, paramSet.android_mediaId, paramSet.android_spotId, 0, 0, PixelX(), PixelY(), Pixel(width), Pixel(height));
		}

		/// <summary>
		/// Receives the new pixel position; width and height are converted again with Pixel on
		/// every move.
		/// </summary>
		protected override void MoveTo (int pixelX, int pixelY) {
			dornetroUnityPlugin2.moveIMobileIconBanner(number, pixelX, pixelY, Pixel(width), Pixel(height));
		}
	}
}
