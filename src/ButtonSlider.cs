/*
 * A toggle-style button: after the base click sound, each click swaps both the background sprite
 * and the button sprite.
 */
using Ricimi;
using UnityEngine;

public class ButtonSlider : CustomButton
{
    public SpriteSwapper bg;
    public SpriteSwapper button;

    public override void OnClickHandle()
    {
        base.OnClickHandle();
        bg.SwapSprite();
        button.SwapSprite();
    }
}
