using UnityEngine;

public class RateUsAnimatorButton : AnimatorButton {
    public override void OnExecutionSuccess()
    {
        base.OnExecutionSuccess();
        RateUsProcess.Instance.OnStartRatingProcess();
    }
}
