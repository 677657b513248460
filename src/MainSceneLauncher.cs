/*
 * Waits for the MainScene event from SceneDelegates, then shows exactly one opening item: a
 * remove-ads dialog, a promo, or the main-scene audio.
 */
using UnityEngine;

public class MainSceneLauncher : MonoBehaviour
{
    private void Start()
    {
        SceneDelegates.Instance.MainScene += Init;
    }
    public void Init()
    {
        // Unsubscribes first so Init runs only once per launcher.
        SceneDelegates.Instance.MainScene -= Init;
        // The ads dialog appears only when ads are on, this is session 2 and nothing has been
        // bought; choosing the affirmative button opens the purchase panel.
        if (AppConstants.SHOW_ADS && LocalStorage.GetSessionCount() == 2 && !SoomlaHandler.Instance.IfAnyItemPurchased())
        {
			DialogBoxCreator.Instance.CreateNewDialogBox("Thank you for installing Kids ABC Learning App.\nThis app is Ad Supported and Ad Revenue helps us build and sustain good free games/learning apps for kids.\nWe also hate to show ads inside Kids App.You can remove ads anytime inside the app.\n\n<color='red'><size='120'><color='red'>Continue with Ads ?</color></size> </color>", "REMOVE ADS", "YES", (ButtonClickType result) =>
            {
                if (result == ButtonClickType.Affirmative)
                {
                    PurchasePanel.Instance.Open(null);
                }
            }, DialogBoxType.Info);
        }
        else if (PromoHandler.Instance.CanShowPromo())
        {
            PromoHandler.Instance.ShowPromo(PromoHandler.Instance.GetPromo());
        }
        else
        {
            Talker.Instance.PlayOnMainSceneOpened();
        }
    }
}
