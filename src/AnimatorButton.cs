/// <summary>
/// A button behind the hold-to-confirm gate: a click opens the gate, and OnExecutionSuccess runs
/// once the gate is passed.
/// </summary>
public class AnimatorButton : CustomButton
{
    public override void OnClickHandle()
    {
        base.OnClickHandle();
        ButtonAnimatorHandler.Instance.OpenButtonHandler((bool passed) =>
        {
            if (passed)
            {
                OnExecutionSuccess();
            }
        });
    }

    public virtual void OnExecutionSuccess()
    {
        AnalyticsScript.Instance.SendEvent("ParentalGate", "Passed", name);
    }
}
