/*
 * Applies the reward of a completed in-app purchase and then returns the player to the game.
 * SuccessBuyIAP adds bought find or shuffle uses to the static totals on VALVONIXGameManager and
 * refreshes the matching counter, or sets the remove-ads flag and notifies the ads manager. It
 * then saves game data, hides the shop panel and banner, and sets the time manager's counting
 * flag.
 */
using UnityEngine;

public class JFKIAPManager : VALVONIXSingletonClass<JFKIAPManager> 
{
    #region private
    /// <summary>
    /// Counts granted per pack are added to a running global total rather than assigned, so
    /// repeated purchases stack.
    /// </summary>
    private const int GET_10_FIND = 10;
    private const int GET_30_FIND = 30;
    private const int GET_10_SHUFFLE = 10;
    private const int GET_30_SHUFFLE = 30;
    #endregion

    #region public
    public void SuccessBuyIAP(eIAPStoreType IAPStoreType)
    {
        switch (IAPStoreType)
        {
            case eIAPStoreType.eIAPStoreTypeFind10x:
                // The displayed find count is the board's own count plus the bought total. For
                // example, 2 left on the board after buying 10 shows 12.
                VALVONIXGameManager.mGBFindValue += GET_10_FIND;
                VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mHandleEvent.updateFindEvent(VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mFindValue + VALVONIXGameManager.mGBFindValue);
                break;
            case eIAPStoreType.eIAPStoreTypeFind30x:
                VALVONIXGameManager.mGBFindValue += GET_30_FIND;
                VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mHandleEvent.updateFindEvent(VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mFindValue + VALVONIXGameManager.mGBFindValue);
                break;
            case eIAPStoreType.eIAPStoreTypeShuffle10x:
                VALVONIXGameManager.mGBShuffleValue += GET_10_SHUFFLE;
                VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.mGameUI.updateShuffleText(VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mShuffleValue + VALVONIXGameManager.mGBShuffleValue);
                break;
            case eIAPStoreType.eIAPStoreTypeShuffle30x:
                VALVONIXGameManager.mGBShuffleValue += GET_30_SHUFFLE;
                VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.mGameUI.updateShuffleText(VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance.mShuffleValue + VALVONIXGameManager.mGBShuffleValue);
                break;
            case eIAPStoreType.eIAPStoreTypeRemoveAds:
                VALVONIXGameManager.mGRemoveAds = true;
                VALVONIXSingletonClass<VALVONIXAdsManager>.Instance.removeAdsEvent();
                break;
            default:
                break;
        }
        // Saving runs for every store type, including unmatched ones, so new totals are persisted
        // before the shop closes.
        VALVONIXSingletonClass<VALVONIXSaveManager>.Instance.saveGameData();

        //hide the panel
        VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.mShopUI.hide(false, null);

        //hide banner
        VALVONIXSingletonClass<VALVONIXAdsManager>.Instance.mBanner.hide();

        //start the game timer
        VALVONIXSingletonClass<VALVONIXTimeManager>.Instance.mIsStartCount = true;
    }
    #endregion
}
