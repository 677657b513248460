using UnityEngine;
using UnityEngine.UI;

public class QuitAnimatorButton : CustomButton
{
    public override void OnClickHandle()
    {
        UserInput.Instance.OnEscapePress();
    }
}
