/*
 * Tests for the plugin class: they call it as the game would and compare what reached the Java
 * side, read from AndroidJavaObject.calls, or what it stored in Java statics through SetStatic and
 * GetStatic. The constructor and NewScreen reset shared static state, so tests do not see each
 * other's calls or screen scale.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

//プラグインの仕事: 例のとおりに呼んで、Java側に届いたものを見る
public class PluginTests
{
	public PluginTests () {
		dornetroUnityPlugin2.Initialize();
		// The calls made by Initialize are cleared, so Sent shows only this test's calls.
		AndroidJavaObject.calls.Clear();
	}

	static string Sent () {
		return string.Join("\n", AndroidJavaObject.calls.Select(c => c.method + "(" + string.Join(", ", c.args.Select(a => a ?? "null")) + ")"));
	}

	//新しいアプリとして: 画面の倍率はアプリの中で一度だけ決まる
	static void NewScreen (int width, int height) {
		// The scale is computed once and cached. Writing -1 to the private field through
		// reflection, and to latestRatioCalculatedSize, makes the next use compute it again for
		// the new size.
		typeof(dornetroUnityPlugin2).GetField("screenScale", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, -1f);
		dornetroUnityPlugin2.latestRatioCalculatedSize = -1;
		UnityEngine.Screen.width = width;
		UnityEngine.Screen.height = height;
	}

	[Theory]
	[InlineData(1080, 1920, 1.5f, 150)]
	[InlineData(1440, 1120, 1f, 100)]
	public void The_stage_fits_the_screen_by_the_smaller_ratio (int width, int height, float scale, int sized100) {
		// The scale is the smaller of width/720 and height/1120. 1080x1920 gives min(1.5, 1.71) =
		// 1.5, so a size of 100 becomes 150; 1440x1120 gives min(2, 1) = 1.
		NewScreen(width, height);
		GameObject stage = new GameObject("Camera");
		dornetroUnityPlugin2.setStageSizeFitBaseSize(stage);

		Assert.Equal(scale, stage.transform.localScale.x);
		Assert.Equal(sized100, dornetroUnityPlugin2.getRatioCalculatedSize(100));
		Assert.Equal(width, dornetroUnityPlugin2.getScreenWidth());
		Assert.Equal(height, dornetroUnityPlugin2.getScreenHeight());
		Assert.Equal(1, dornetroUnityPlugin2.getIOSScreenScale());
		// Restores the default screen and clears the cache again, since the screen and the scale
		// are static.
		NewScreen(1080, 1920);
	}

	[Fact]
	public void Each_group_of_calls_reaches_the_Java_side_in_order () {
		dornetroUnityPlugin2.setWebview(0, "http://games.example/", 0, 0, 720, 168);
		dornetroUnityPlugin2.setWebviewTransparent(1, "http://games.example/t", 0, 200, 720, 168);
		dornetroUnityPlugin2.moveWebview(0, 0, 100, 720, 168);
		dornetroUnityPlugin2.hideWebview(0);
		dornetroUnityPlugin2.showWebview(0);
		dornetroUnityPlugin2.reloadWebview(0, "http://games.example/r");
		dornetroUnityPlugin2.removeWebview(1);
		dornetroUnityPlugin2.getWebviewCallbackString();
		// The publisher id sends nothing by itself; it comes back as the third argument of the
		// later addIMobile and addIMobileIcon calls.
		dornetroUnityPlugin2.setIMobilePublisherId(24246);
		dornetroUnityPlugin2.setIMobileBanner(2, 11, 22, 0, 0, 1, 2, 3, 4);
		dornetroUnityPlugin2.moveIMobileBanner(2, 5, 6, 7, 8);
		dornetroUnityPlugin2.setIMobileIconBanner_Number(3, 4);
		dornetroUnityPlugin2.setIMobileIconBanner_TitleFontColor(3, "#FFFFFF");
		dornetroUnityPlugin2.setIMobileIconBanner(3, 33, 44, 0, 0, 1, 2, 3, 4);
		dornetroUnityPlugin2.moveIMobileIconBanner(3, 5, 6, 7, 8);
		// Only the first of the two ids appears in the expected startGoogleAnalytics call.
		dornetroUnityPlugin2.startGoogleAnalyticsCombo("UA-1", "UA-2");
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("a", "b", "c");
		dornetroUnityPlugin2.initialize_metaps("user", "app", "key", true);
		dornetroUnityPlugin2.launchOfferWall_metaps("user", "scenario");
		dornetroUnityPlugin2.getDIP();
		dornetroUnityPlugin2.GetInstalledPackages();
		dornetroUnityPlugin2.toaster("Hello");
		dornetroUnityPlugin2.sendPlaneTextIntent("text");

		// Expected lines are in call order; most methods get null as their first argument, but the
		// icon-banner setters and getWebviewCallback do not.
		Assert.Equal(string.Join("\n",
			"addWebview(null, 0, http://games.example/, 0, 0, 720, 168)",
			"addWebviewTransparent(null, 1, http://games.example/t, 0, 200, 720, 168)",
			"moveWebview(null, 0, 0, 100, 720, 168)",
			"hideWebview(null, 0)",
			"showWebview(null, 0)",
			"reloadWebview(null, 0, http://games.example/r)",
			"removeWebview(null, 1)",
			"getWebviewCallback()",
			"addIMobile(null, 2, 24246, 11, 22, 1, 2, 3, 4)",
			"moveIMobile(null, 2, 5, 6, 7, 8)",
			"set_iMobileIconBanner_Number(3, 4)",
			"set_iMobileIconBanner_TitleFontColor(3, #FFFFFF)",
			"addIMobileIcon(null, 3, 24246, 33, 44, 1, 2, 3, 4)",
			"moveIMobileIcon(null, 3, 5, 6, 7, 8)",
			"startGoogleAnalytics(null, UA-1)",
			"sendGoogleAnalyticsEvent(null, a, b, c)",
			"initialize_metaps(null, user, app, key, True)",
			"launchOfferWall_metaps(null, user, scenario)",
			"getDIP(null)",
			"getInstalledPackages(null)",
			"toaster(null, Hello)",
			"sendPlaneTextIntent(null, text)"), Sent());
	}

	//ポイントサーバー: 呼ぶ、Java側の答え(成功・エラーのフラグ)、コールバック
	public static TheoryData<string> Points = new TheoryData<string>{ "getCurrentPointWithServer", "pointUseWithServer", "pointUpWithServer" };

	/// <summary>
	/// Handlers are set before the request is sent; the pointUpWithServer case also clears its
	/// check flags first.
	/// </summary>
	static void Call (string name, List<string> fired) {
		EventHandler success = (s, e) => fired.Add("success");
		EventHandler error = (s, e) => fired.Add("error");
		if (name == "getCurrentPointWithServer") {
			dornetroUnityPlugin2.currentPointWithServerSuccessfulEvent = success;
			dornetroUnityPlugin2.currentPointWithServerErrorEvent = error;
			dornetroUnityPlugin2.getCurrentPointWithServer("uuid");
		} else if (name == "pointUseWithServer") {
			dornetroUnityPlugin2.pointUseWithServerSuccessfulEvent = success;
			dornetroUnityPlugin2.pointUseWithServerErrorEvent = error;
			dornetroUnityPlugin2.pointUseWithServer("uuid", 30, "a", "b", "c");
		} else {
			dornetroUnityPlugin2.pointUpWithServerSuccessfulEvent = success;
			dornetroUnityPlugin2.pointUpWithServerErrorEvent = error;
			dornetroUnityPlugin2.setPointUpCheckFlagToFalse();
			dornetroUnityPlugin2.pointUpWithServer("uuid", 50, "x");
		}
	}

	static void Callback (string name) {
		if (name == "getCurrentPointWithServer") {
			dornetroUnityPlugin2.CurrentPointWithServerCallbackEvent();
		} else if (name == "pointUseWithServer") {
			dornetroUnityPlugin2.PointUseWithServerCallbackEvent();
		} else {
			dornetroUnityPlugin2.PointUpWithServerCallbackEvent();
		}
	}

	/// <summary>
	/// Writes the Java-side flags name_successful and name_error, which the plugin reads back with
	/// GetStatic.
	/// </summary>
	static void Answer (string name, bool successful, bool error) {
		dornetroUnityPlugin2.plugin.SetStatic(name + "_successful", successful);
		dornetroUnityPlugin2.plugin.SetStatic(name + "_error", error);
	}

	[Theory]
	[MemberData(nameof(Points))]
	public void A_point_callback_fires_once_on_the_answer_and_only_while_waiting (string name) {
		List<string> fired = new List<string>();
		// With neither flag set, the callback sees no answer and fires nothing, yet the request
		// keeps waiting.
		Answer(name, false, false);
		Call(name, fired);
		Callback(name);
		Assert.Empty(fired);

		Answer(name, true, false);
		Callback(name);
		// The second callback fires nothing because the first answer ended the wait, so this
		// request fires only once.
		Callback(name);
		Assert.Equal(new[]{ "success" }, fired);

		// A new request waits again, and an error answer then fires the error handler.
		Call(name, fired);
		Answer(name, false, true);
		Callback(name);
		Assert.Equal(new[]{ "success", "error" }, fired);
		// The request itself reached the Java side with the given id first.
		Assert.Contains(name + "(null, uuid", Sent());
	}

	[Fact]
	public void The_point_server_reads_and_writes_the_Java_sides_statics () {
		dornetroUnityPlugin2.setInitial_point(100);
		dornetroUnityPlugin2.plugin.SetStatic("point", 130);
		Answer("pointUpWithServer", true, true);
		// Clearing the check flags writes false into both, overriding the true answers set just
		// before.
		dornetroUnityPlugin2.setPointUpCheckFlagToFalse();

		Assert.Equal(100, dornetroUnityPlugin2.plugin.GetStatic<int>("initial_point"));
		// getServeredPoint reads the Java static point, which is 130 here.
		Assert.Equal(130, dornetroUnityPlugin2.getServeredPoint());
		Assert.False(dornetroUnityPlugin2.isPointUpWithServer_successful());
		Assert.False(dornetroUnityPlugin2.isPointUpWithServer_error());
	}
}
