using UnityEngine;

/// <summary>
/// Help panel; on Android it hides the native ad while it is open and shows it again when closed.
/// </summary>
public class VALVONIXHowToPlayUI : VALVONIXPanelUI<VALVONIXObjectPool>
{
    #region virtual function
    // --------------------------------------------------
    // @brief   : start after Awake fucntion 
    // @param   : none
    // @return  : none
    // --------------------------------------------------
    public override void Start()
    {
        base.Start();
    }

    // --------------------------------------------------
    // @brief   : display this panel
    // @param   : none
    // @return  : none
    // --------------------------------------------------
    public override void show()
    {
        base.show();

        if (Application.platform == RuntimePlatform.Android)
        {
            // Hidden only on Android, but CloseButtonPressed shows it on every platform.
            VALVONIXSingletonClass<VALVONIXAdsManager>.Instance.mNative.hideNativeAds();
        }
    }


    // --------------------------------------------------
    // @brief   : close button pressed function
    // @param   : none
    // @return  : none
    // --------------------------------------------------
    override public void CloseButtonPressed()
    {
        base.CloseButtonPressed();

        VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.playButtonSound1();

        // Brings back the native ad that show() hid.
        VALVONIXSingletonClass<VALVONIXAdsManager>.Instance.mNative.showNativeAds();
    }
    #endregion
}
