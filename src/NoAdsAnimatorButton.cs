/*
 * Removes itself when ads are off; after its animation succeeds it opens the purchase panel
 * directly, without OpenPanel's handler step.
 */
using UnityEngine;

public class NoAdsAnimatorButton : AnimatorButton {

    void Awake()
    {
        if (!AppConstants.SHOW_ADS)
        {
            Destroy(gameObject);
        }
    }
    public override void OnExecutionSuccess()
    {
        base.OnExecutionSuccess();
        Debug.Log("YoLo");
        PurchasePanel.Instance.Open();
    }
}
