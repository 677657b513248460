/*
 * Input for the game scene: pressing Escape runs the base handling and then sends the player home
 * through GameSceneChanger.
 */
using System;
using UnityEngine;

public class GameInput : UserInput
{
    private bool _isHomeAllowed;
    Action onComplete;

    public override void OnEscapePress()
    {
        base.OnEscapePress();
        GameSceneChanger.Instance.Home();
    }
}
