// The plugin's short example: each group of calls once. What reaches the Java side is printed by the
// AndroidJavaClass stand-in ("java: ..."); for the point server the example plays the Java side: it sets
// the answer's statics, then calls the callback event as the Java side does when the server answers.
using UnityEngine;

/// <summary>
/// Runs each group of plugin calls once, in order: stage sizing, two WebViews, an i-mobile banner
/// and an icon banner, Google Analytics, metaps, the point server and a few device helpers. For
/// each point request the order is: ask, then SetStatic of the answer fields, then the matching
/// CallbackEvent. This way the handler assigned earlier runs with the answer already in place.
/// </summary>
class Program
{
	static void Main () {
		// Called before anything else here, including the read of plugin on the next line.
		dornetroUnityPlugin2.Initialize();
		AndroidJavaClass java = dornetroUnityPlugin2.plugin;

		//画面サイズ
		GameObject stage = new GameObject("Camera");
		// Passes the Camera object, so the localScale printed next shows what the stage fitting
		// did to it.
		dornetroUnityPlugin2.setStageSizeFitBaseSize(stage);
		Console.WriteLine("screen " + dornetroUnityPlugin2.getScreenWidth() + "x" + dornetroUnityPlugin2.getScreenHeight() + ", stage scale " + stage.transform.localScale.x + ", 100 -> " + dornetroUnityPlugin2.getRatioCalculatedSize(100) + ", iOS scale " + dornetroUnityPlugin2.getIOSScreenScale());

		//WebView
		dornetroUnityPlugin2.setWebview(0, "http://games.example/", 0, 0, 720, 168);
		// A second WebView under number 1, 200 below the first, with the same 720x168 size.
		dornetroUnityPlugin2.setWebviewTransparent(1, "http://games.example/character.html", 0, 200, 720, 168);
		// The first argument picks the view, so this moves view 0 down to y 100. Hide, show,
		// reload and remove below also act on view 0, except remove, which drops view 1.
		dornetroUnityPlugin2.moveWebview(0, 0, 100, 720, 168);
		dornetroUnityPlugin2.hideWebview(0);
		dornetroUnityPlugin2.showWebview(0);
		dornetroUnityPlugin2.reloadWebview(0, "http://games.example/category.html?category=escape");
		dornetroUnityPlugin2.removeWebview(1);
		Console.WriteLine("webview callback: " + dornetroUnityPlugin2.getWebviewCallbackString());

		//i-mobile
		dornetroUnityPlugin2.setIMobilePublisherId(24246);
		// Banner under number 0; the icon banner below uses number 1.
		dornetroUnityPlugin2.setIMobileBanner(0, 116054, 277024, 0, 0, 0, 1770, 1080, 150);
		dornetroUnityPlugin2.moveIMobileBanner(0, 0, 0, 1080, 150);
		// All icon-banner settings go under number 1 before the setIMobileIconBanner call with
		// that number.
		dornetroUnityPlugin2.setIMobileIconBanner_Number(1, 4);
		dornetroUnityPlugin2.setIMobileIconBanner_Size(1, 57);
		dornetroUnityPlugin2.setIMobileIconBanner_SpaceMargin(1, 10);
		dornetroUnityPlugin2.setIMobileIconBanner_MarginBottom(1, 5);
		dornetroUnityPlugin2.setIMobileIconBanner_MarginTop(1, 5);
		dornetroUnityPlugin2.setIMobileIconBanner_MarginLeft(1, 5);
		dornetroUnityPlugin2.setIMobileIconBanner_MarginRight(1, 5);
		dornetroUnityPlugin2.setIMobileIconBanner_TitleEnable(1, true);
		dornetroUnityPlugin2.setIMobileIconBanner_TitleFontColor(1, "#FFFFFF");
		dornetroUnityPlugin2.setIMobileIconBanner_TitleShadowColor(1, "#000000");
		dornetroUnityPlugin2.setIMobileIconBanner(1, 116054, 277022, 0, 0, 0, 1500, 1080, 150);
		dornetroUnityPlugin2.moveIMobileIconBanner(1, 0, 1300, 1080, 150);

		//Google Analytics
		dornetroUnityPlugin2.startGoogleAnalytics("UA-XXXXXXXX-X");
		// Starts tracking with two tracking IDs at once.
		dornetroUnityPlugin2.startGoogleAnalyticsCombo("UA-XXXXXXXX-X", "UA-YYYYYYYY-Y");
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("forProgrammer", "start", "example");

		//metaps
		dornetroUnityPlugin2.initialize_metaps("user1", "APP_ID", "APP_KEY", true);
		dornetroUnityPlugin2.launchOfferWall_metaps("user1", "default");

		//ポイントサーバー: Java側の答えをセットしてからコールバック
		dornetroUnityPlugin2.currentPointWithServerSuccessfulEvent = (sender, e) => Console.WriteLine("current point: " + dornetroUnityPlugin2.getServeredPoint());
		dornetroUnityPlugin2.pointUseWithServerErrorEvent = (sender, e) => Console.WriteLine("point use: error");
		dornetroUnityPlugin2.pointUpWithServerSuccessfulEvent = (sender, e) => Console.WriteLine("point up: done, point " + dornetroUnityPlugin2.getServeredPoint());
		// The initial point is set before the first server request.
		dornetroUnityPlugin2.setInitial_point(100);
		dornetroUnityPlugin2.getCurrentPointWithServer("APP_UUID");
		// Plays the Java side's answer, 100 points and success, after the request and before its
		// callback.
		java.SetStatic("point", 100);
		java.SetStatic("getCurrentPointWithServer_successful", true);
		dornetroUnityPlugin2.CurrentPointWithServerCallbackEvent();
		dornetroUnityPlugin2.pointUseWithServer("APP_UUID", 30, "item", "1", "");
		// Only the error field is set, so this request is answered as a failure.
		java.SetStatic("pointUseWithServer_error", true);
		dornetroUnityPlugin2.PointUseWithServerCallbackEvent();
		// The point-up check flag is cleared before asking to add 50 points.
		dornetroUnityPlugin2.setPointUpCheckFlagToFalse();
		dornetroUnityPlugin2.pointUpWithServer("APP_UUID", 50, "bonus");
		// 150 is the earlier 100 plus the 50 asked for, as the server would answer.
		java.SetStatic("point", 150);
		java.SetStatic("pointUpWithServer_successful", true);
		dornetroUnityPlugin2.PointUpWithServerCallbackEvent();

		//その他
		Console.WriteLine("DIP: " + dornetroUnityPlugin2.getDIP());
		string[] packages = dornetroUnityPlugin2.GetInstalledPackages();
		// GetInstalledPackages may give null, which is printed as none.
		Console.WriteLine("installed packages: " + (packages == null ? "none" : string.Join(", ", packages)));
		dornetroUnityPlugin2.toaster("Hello");
		dornetroUnityPlugin2.sendPlaneTextIntent("Escape from Cinderella's castle");
	}
}
