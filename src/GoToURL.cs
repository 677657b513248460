/*
 * A button that plays the base click sound and then opens the configured url.
 */
using UnityEngine;

public class GoToURL : CustomButton
{
    public string url;    
    public override void OnClickHandle()
    {
        base.OnClickHandle();
        Application.OpenURL(url);
    }
}
