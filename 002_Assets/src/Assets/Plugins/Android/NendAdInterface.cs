using UnityEngine;

/// <summary>
/// nend広告のエラーコード.
/// </summary>
public enum NendErrorCode {
    /// <summary>
    /// No explicit values are given, so the members are numbered 0 to 4 in declaration order.
    /// Inserting or reordering a member changes the number of every member after it.
    /// </summary>
    AD_SIZE_TOO_LARGE,
    INVALID_RESPONSE_TYPE,
    FAILED_AD_REQUEST,
    FAILED_AD_DOWNLOAD,
    AD_SIZE_DIFFERENCES
}

/// <summary>
/// Nendバナー広告のリスナーインターフェース.
/// </summary>
public interface NendAdBannerCallback {
    /// <summary>
    /// バナー広告のロード完了（成功の如何を問わず）時に呼出されます.バナー広告の受信成功時はOnReceiveBannerAdが呼出されるより前に呼ばれます.
    /// </summary>
    void OnFinishLoadBanner();
    /// <summary>
    /// バナー広告のクリック時に呼出されます.
    /// </summary>
    void OnClickBannerAd();
    /// <summary>
    /// バナー広告の受信成功時に呼出されます.
    /// </summary>
    void OnReceiveBannerAd();
    /// <summary>
    /// バナー広告の受信失敗時に呼出されます.
    /// </summary>
    /// <param name="errorCode">受信失敗した際のエラーコード.</param>
    /// <param name="message">受信失敗した際のエラーメッセージ.</param>
    void OnFailToReceiveBannerAd (NendErrorCode errorCode, string message);
    /// <summary>
    /// バナー広告から戻ってきた時に呼出されます.
    /// </summary>
    void OnDismissScreen();
}

/// <summary>
/// Nendアイコン広告のリスナーインターフェース.
/// </summary>
public interface NendAdIconCallback {
    /// <summary>
    /// アイコン広告のロード完了（成功の如何を問わず）時に呼出されます.アイコン広告の受信成功時はOnReceiveIconAdが呼出されるより前に呼ばれます.
    /// </summary>
    void OnFinishLoadIcon();
    /// <summary>
    /// アイコン広告のクリック時に呼出されます.
    /// </summary>
    void OnClickIconAd();
    /// <summary>
    /// アイコン広告の受信成功時に呼出されます.
    /// </summary>
    void OnReceiveIconAd();
    /// <summary>
    /// アイコン広告の受信失敗時に呼出されます.
    /// </summary>
    /// <param name="errorCode">受信失敗した際のエラーコード.</param>
    /// <param name="message">受信失敗した際のエラーメッセージ.</param>
    void OnFailToReceiveIconAd (NendErrorCode errorCode, string message);
}
