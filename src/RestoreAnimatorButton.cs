using UnityEngine;

public class RestoreAnimatorButton : AnimatorButton {
    public override void OnExecutionSuccess()
    {
        base.OnExecutionSuccess();
        SoomlaHandler.Instance.RestorePurchases();
    }
}
