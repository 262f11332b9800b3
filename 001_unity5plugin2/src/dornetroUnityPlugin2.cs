/*
 * Forwards calls from Unity to an Android Java plugin class through Unity's JNI bridge. The calls
 * cover web views, ad banners, analytics, an offer wall, a server-side point system and a few
 * device utilities, and most of them pass the current activity. Initialize must run first, because
 * every forwarding method relies on the plugin and activity fields it fills. Screen scaling fits a
 * 720x1120 base layout into the real screen with one cached factor. Each of the three point
 * operations sets a waiting flag when it sends its request. Its matching callback reads success
 * and error flags from the Java class, clears the waiting flag and raises a success or error
 * event.
 */
using UnityEngine;
using System;

public class dornetroUnityPlugin2 : MonoBehaviour {
	public static AndroidJavaClass   plugin;
	public static AndroidJavaClass   unityPlayer;
	public static AndroidJavaObject  activity;
	
	/// <summary>
	/// Base layout size that screen scaling fits into the real screen. Changing it after the scale
	/// is cached has no effect.
	/// </summary>
	public static float BASE_WIDTH = 720;
	public static float BASE_HEIGHT = 1120;
	/// <summary>
	/// -1 means not yet computed. getRatioCalculatedSize fills it once from screenScale and reuses
	/// it afterwards.
	/// </summary>
	public static float latestRatioCalculatedSize = -1;
	/// <summary>
	/// Uniform scale factor, with -1 as the sentinel for "not computed".
	/// setScreenScaleToFitBaseSize computes it once and never again.
	/// </summary>
	private static float screenScale = -1;
	/// <summary>
	/// Sent with every banner request. It stays -1 until setIMobilePublisherId is called.
	/// </summary>
	private static int iMobilePublisherId = -1;
	
	/// <summary>
	/// True while a current-point request awaits its result. CurrentPointWithServerCallbackEvent
	/// ignores callbacks while it is false.
	/// </summary>
	public static bool callingCurrentPointWithServerFlag = false;
	/// <summary>
	/// The default handlers only log, so raising an event with no subscriber never hits a null
	/// delegate. Subscribing with = replaces the log, while += keeps it alongside.
	/// </summary>
	public static EventHandler currentPointWithServerSuccessfulEvent = delegate { UnityEngine.Debug.Log ("dornetroUnityPlugin currentPointWithServerSuccessfulEvent is not set!"); };
	public static EventHandler currentPointWithServerErrorEvent = delegate { UnityEngine.Debug.Log ("dornetroUnityPlugin currentPointWithServerErrorEvent is not set!"); };
	
	public static bool callingPointUseWithServerFlag = false;
	public static EventHandler pointUseWithServerSuccessfulEvent = delegate{ UnityEngine.Debug.Log ("dornetroUnityPlugin currentPointUseWithServerSuccessfulEvent is not set!"); };
	public static EventHandler pointUseWithServerErrorEvent = delegate  { UnityEngine.Debug.Log ("dornetroUnityPlugin currentPointUseWithServerErrorEvent is not set!"); };
	
	public static bool callingPointUpWithServerFlag = false;
	public static EventHandler pointUpWithServerSuccessfulEvent = delegate  { UnityEngine.Debug.Log ("dornetroUnityPlugin pointUpWithServerSuccessfulEvent is not set!"); };
	public static EventHandler pointUpWithServerErrorEvent = delegate  { UnityEngine.Debug.Log ("dornetroUnityPlugin pointUpWithServerErrorEvent is not set!"); };
	
	
	/// <summary>
	/// Must be called before any other forwarding method, since they all dereference plugin and
	/// most also pass activity. Without it they throw a NullReferenceException.
	/// </summary>
	public static void Initialize () {
		plugin      = new AndroidJavaClass ("com.dornetro.unity.dornetroUnityPlugin2.dornetroUnityPlugin2Controller");
		unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		// The Java plugin receives the running Unity activity, read from UnityPlayer's static
		// currentActivity field.
		activity    = unityPlayer.GetStatic <AndroidJavaObject> ("currentActivity");
		plugin.CallStatic ("init",activity);
	}
	

	
	
	/// <summary>
	/// Scales the object uniformly on all three axes by the cached screen factor.
	/// </summary>
	public static void setStageSizeFitBaseSize(GameObject GO){
		setScreenScaleToFitBaseSize ();
		GO.transform.localScale = new Vector3 (screenScale, screenScale, screenScale);
	}
	/// <summary>
	/// Picks the smaller of the width and height ratios so the base layout fits both dimensions.
	/// For example, a 1080x1920 screen gives s_w = 1.5 and s_h ≈ 1.714, so 1.5 is chosen. The value
	/// is computed only while still -1, so later resolution changes are not reflected.
	/// </summary>
	private static void setScreenScaleToFitBaseSize(){
		if (screenScale == -1) {
			float s_w = Screen.width / BASE_WIDTH;
			float s_h = Screen.height / BASE_HEIGHT;
			if (s_w > s_h) {
				screenScale = s_h;
			} else {
				screenScale = s_w;
			}
		}
	}
	/// <summary>
	/// Always returns the constant 1, whatever the screen.
	/// </summary>
	public static float getIOSScreenScale(){
		return 1;
	}
	
	/// <summary>
	/// Multiplies by the cached scale and truncates toward zero. With a scale of 1.5, 100 becomes
	/// 150 and 33 becomes 49, from 49.5.
	/// </summary>
	public static int getRatioCalculatedSize(int nowSize){
		if (latestRatioCalculatedSize == -1) {
			setScreenScaleToFitBaseSize();
			latestRatioCalculatedSize = screenScale;
		}
		
		return ((int)(nowSize*latestRatioCalculatedSize));
	}


	public static int getScreenHeight(){
		return Screen.height;
	}

	public static int getScreenWidth(){
		return Screen.width;
	}

	/// <summary>
	/// webView_number is the key that the later hide, show, move, reload and remove calls use to
	/// address this view.
	/// </summary>
	public static void setWebview(int webView_number,string url,int x,int y,int width,int height){
		plugin.CallStatic ("addWebview",activity,webView_number,url,x,y,width,height);
	}

	public static void setWebviewTransparent(int webView_number,string url,int x,int y,int width,int height){
		plugin.CallStatic ("addWebviewTransparent",activity,webView_number,url,x,y,width,height);
	}

	public static void hideWebview(int webView_number){
		plugin.CallStatic ("hideWebview",activity,webView_number);
	}

	public static void showWebview(int webView_number){
		plugin.CallStatic ("showWebview",activity,webView_number);
	}

	public static void removeWebview(int webView_number){
		plugin.CallStatic ("removeWebview",activity,webView_number);
	}

	public static void moveWebview(int webView_number,int x,int y,int width,int height){
		plugin.CallStatic("moveWebview",activity,webView_number,x,y,width,height);
	}

	/// <summary>
	/// Returns whatever string the Java class currently holds for web view callbacks.
	/// </summary>
	public static string getWebviewCallbackString(){
		return plugin.CallStatic<string>("getWebviewCallback");
	}
	
	public static void reloadWebview(int webView_number,string url){
		plugin.CallStatic ("reloadWebview",activity,webView_number,url);
	}
	
	public static void setIMobilePublisherId(int _iMobilePublisherId){
		iMobilePublisherId = _iMobilePublisherId;
	}
	
	/// <summary>
	/// The iOS media and spot ids are accepted but not forwarded. Only the Android ids and the
	/// stored publisher id reach the Java side.
	/// </summary>
	public static void setIMobileBanner(int number,int android_mediaId,int android_spotId,int iOS_mediaId,int iOS_spotId,int x,int y,int width,int height){
		plugin.CallStatic ("addIMobile",activity,number,iMobilePublisherId,android_mediaId,android_spotId,x,y,width,height);
	}
	
	public static void moveIMobileBanner(int number,int x,int y,int width,int height){
		plugin.CallStatic ("moveIMobile",activity,number,x,y,width,height);
	}

	//---- iMobile icon banner system ----
	public static void setIMobileIconBanner(int number,int android_mediaId,int android_spotId,int iOS_mediaId,int iOS_spotId,int x,int y,int width,int height){
		plugin.CallStatic ("addIMobileIcon",activity,number,iMobilePublisherId,android_mediaId,android_spotId,x,y,width,height);
	}
	
	public static void moveIMobileIconBanner(int number,int x,int y,int width,int height){
		plugin.CallStatic ("moveIMobileIcon",activity,number,x,y,width,height);
	}
	//設定関連
	public static void setIMobileIconBanner_Number(int number,int value){
		plugin.CallStatic ("set_iMobileIconBanner_Number",number,value);
	}
	public static void setIMobileIconBanner_Size(int number,int value){
		plugin.CallStatic ("set_iMobileIconBanner_Size",number,value);
	}
	public static void setIMobileIconBanner_SpaceMargin(int number,int value){
		plugin.CallStatic ("set_iMobileIconBanner_SpaceMargin",number,value);
	}
	public static void setIMobileIconBanner_MarginBottom(int number,int value){
		plugin.CallStatic ("set_iMobileIconBanner_MarginBottom",number,value);
	}
	public static void setIMobileIconBanner_MarginTop(int number,int value){
		plugin.CallStatic ("set_iMobileIconBanner_MarginTop",number,value);
	}
	public static void setIMobileIconBanner_MarginLeft(int number,int value){
		plugin.CallStatic ("set_iMobileIconBanner_MarginLeft",number,value);
	}
	public static void setIMobileIconBanner_MarginRight(int number,int value){
		plugin.CallStatic ("set_iMobileIconBanner_MarginRight",number,value);
	}
	public static void setIMobileIconBanner_TitleEnable(int number,bool value){
		plugin.CallStatic ("set_iMobileIconBanner_TitleEnable",number,value);
	}
	public static void setIMobileIconBanner_TitleFontColor(int number,string value){
		plugin.CallStatic ("set_iMobileIconBanner_TitleFontColor",number,value);
	}
	public static void setIMobileIconBanner_TitleShadowColor(int number,string value){
		plugin.CallStatic ("set_iMobileIconBanner_TitleShadowColor",number,value);
	}

	//---- Google Analytics ----

	public static void startGoogleAnalytics(string trackingId){
		plugin.CallStatic ("startGoogleAnalytics",activity,trackingId);
	}
	/// <summary>
	/// Only the Android tracking id is forwarded to the Java side.
	/// </summary>
	public static void startGoogleAnalyticsCombo(string androidTrackingId,string pcAndIOS_webTrackingId){
		plugin.CallStatic ("startGoogleAnalytics",activity,androidTrackingId);
	}

	public static void sendGoogleAnalyticsEvent(string value1,string value2,string value3){
		plugin.CallStatic ("sendGoogleAnalyticsEvent", activity,value1,value2,value3);
	}


	//---- metaps ----
	
	public static void initialize_metaps(string userId,string appId,string appKey,bool test_mode){
		plugin.CallStatic ("initialize_metaps",activity,userId,appId,appKey,test_mode);
	}
	
	public static void launchOfferWall_metaps(string userId,string scenario){
		plugin.CallStatic ("launchOfferWall_metaps",activity,userId,scenario);
	}


	//---- Point System ----
	
	public static void getCurrentPointWithServer(string appUUID){
		// The flag is set before the Java call so that a result arriving quickly is not dropped by
		// the callback's early return.
		callingCurrentPointWithServerFlag = true;
		plugin.CallStatic ("getCurrentPointWithServer",activity,appUUID);
	}
	public static void setInitial_point(int initial_point){
		// Writes the Java class's static initial_point field directly instead of calling a method.
		plugin.SetStatic <int> ("initial_point", initial_point);
	}
	public static int getServeredPoint(){
		// Reads the point value the Java class stored in its static field.
		return	plugin.GetStatic <int> ("point");
	}
	public static bool isCurrentPointWithServer_error(){
		return    plugin.GetStatic <bool> ("getCurrentPointWithServer_error");
	}
	public static bool isCurrentPointWithServer_successful(){
		return    plugin.GetStatic <bool> ("getCurrentPointWithServer_successful"); 
	}
	
	//Webからのコールバックで呼ばれる
	public static void CurrentPointWithServerCallbackEvent(){
		if(!callingCurrentPointWithServerFlag){
			//シグナルを待っていないときはもう帰る
			return;
		}
		bool result_successful = isCurrentPointWithServer_successful ();
		bool result_error = isCurrentPointWithServer_error ();
		if (!result_successful && !result_error){
			return;
		}
		
		//いったんイベント処理終了
		callingCurrentPointWithServerFlag = false;
		
		if (result_successful) {
			currentPointWithServerSuccessfulEvent(null,EventArgs.Empty);
		}else if(result_error){
			currentPointWithServerErrorEvent(null,EventArgs.Empty);
		}
	}
	
	/// <summary>
	/// The three string values are passed through to the Java call unchanged. Completion is
	/// reported through PointUseWithServerCallbackEvent.
	/// </summary>
	public static void pointUseWithServer(string appUUID,int usePoint,string value1,string value2,string value3){
		callingPointUseWithServerFlag = true;
		plugin.CallStatic ("pointUseWithServer",activity,appUUID,usePoint,value1,value2,value3);
	}
	public static bool isPointUseWithServer_error(){
		return    plugin.GetStatic <bool> ("pointUseWithServer_error");
	}
	public static bool isPointUseWithServer_successful(){
		return    plugin.GetStatic <bool> ("pointUseWithServer_successful"); 
	}
	
	//Webからのコールバックで呼ばれる
	public static void PointUseWithServerCallbackEvent(){
		if(!callingPointUseWithServerFlag){
			//シグナルを待っていないときはもう帰る
			return;
		}
		bool result_successful = isPointUseWithServer_successful ();
		bool result_error = isPointUseWithServer_error ();
		if (!result_successful && !result_error){
			return;
		}
		
		//いったんイベント処理終了
		callingPointUseWithServerFlag = false;
		
		if (result_successful) {
			pointUseWithServerSuccessfulEvent(null,EventArgs.Empty);
		}else if(result_error){
			pointUseWithServerErrorEvent(null,EventArgs.Empty);
		}
	}
	
	/// <summary>
	/// Marks a point-up request as pending, then forwards it. PointUpWithServerCallbackEvent
	/// reports the result.
	/// </summary>
	public static void pointUpWithServer(string appUUID,int upPoint,string extra_value){
		callingPointUpWithServerFlag = true;
		plugin.CallStatic ("pointUpWithServer",activity,appUUID,upPoint,extra_value);
	}
	
	/// <summary>
	/// Sets both Java result flags to false, so a following PointUpWithServerCallbackEvent returns
	/// early until a new result sets one of them.
	/// </summary>
	public static void setPointUpCheckFlagToFalse(){
		plugin.SetStatic <bool> ("pointUpWithServer_error", false); 
		plugin.SetStatic <bool> ("pointUpWithServer_successful", false); 
	}
	
	public static bool isPointUpWithServer_error(){
		return    plugin.GetStatic <bool> ("pointUpWithServer_error");
	}
	public static bool isPointUpWithServer_successful(){
		return    plugin.GetStatic <bool> ("pointUpWithServer_successful"); 
	}
	
	//Webからのコールバックで呼ばれる
	public static void PointUpWithServerCallbackEvent(){
		if(!callingPointUpWithServerFlag){
			//シグナルを待っていないときはもう帰る
			return;
		}
		bool result_successful = isPointUpWithServer_successful ();
		bool result_error = isPointUpWithServer_error ();
		if (!result_successful && !result_error){
			return;
		}
		
		//いったんイベント処理終了
		callingPointUpWithServerFlag = false;
		
		if (result_successful) {
			pointUpWithServerSuccessfulEvent(null,EventArgs.Empty);
		}else if(result_error){
			pointUpWithServerErrorEvent(null,EventArgs.Empty);
		}
	}
	
	
	//---- others ----
	
	public static int getDIP(){
		// Returns the integer the Java plugin computes for the activity.
		return	plugin.CallStatic <int> ("getDIP",activity);
	}
	
	/// <summary>
	/// Returns the string array produced by the Java plugin, converted by the JNI bridge.
	/// </summary>
	public static string[] GetInstalledPackages(){
		return	plugin.CallStatic <string[]> ("getInstalledPackages",activity);
	}
	
	public static void toaster(string value){
		plugin.CallStatic ("toaster",activity,value);
	}

	public static void sendPlaneTextIntent(string value){
		plugin.CallStatic ("sendPlaneTextIntent",activity,value);
	}
	
}
