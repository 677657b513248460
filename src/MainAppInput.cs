/*
 * Drives the main menu: it plays a one-time scroll tour on the first visit, restores the saved
 * scroll position on later visits, and handles Escape through a stack of back actions. Other
 * screens push an action with AddBack and drop it with RemoveBack, while TryQuitting sits at the
 * bottom and is never popped. The static tour flag outlives scene reloads, and BubbleManager calls
 * SaveScrollPos before changing scene so that Start can restore the position.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
using System.Collections.Generic;
using System;
using ZaltaRel.Ads.Manager;

public class MainAppInput : UserInput
{
    public ScrollRect scroll;
    float speed = 0.4f;
    static bool hasTouredMainScene = false;
    public bool isQuitting = false;
    Stack<Action> _back = new Stack<Action>();

    public Helper2D helper;

    public MovableObject[] movableObjects;

    protected override void Awake()
    {
        base.Awake();
        _back.Push( TryQuitting);
    }

    public void Start()
    {
        if (hasTouredMainScene)
        {
            scroll.horizontalNormalizedPosition = AppConstants.MainScenePos;
            AdManager.Refresh();
        }
        else
        {
            scroll.horizontalNormalizedPosition = 1;
        }

        Resources.UnloadUnusedAssets();
    }

    public void SaveScrollPos()
    {
        AppConstants.MainScenePos = scroll.horizontalNormalizedPosition;
    }

    public override void OnEscapePress()
    {
        base.OnEscapePress();
        LogToGUI.Log("Back action count: " + _back.Count);
        // With more than one entry the top action is popped and run; otherwise TryQuitting runs
        // and stays in place.
        if (_back.Count > 1)
            _back.Pop().Invoke();
        else
            _back.Peek().Invoke();
    }

    public void AddBack( Action back)
    {
        _back.Push(back);
    }

    /// <summary>
    /// Drops a back action that was done another way; only the top one goes, never TryQuitting.
    /// </summary>
    public void RemoveBack(Action back)
    {
        if (_back.Count > 1 && _back.Peek() == back)
            _back.Pop();
    }

    private  void TryQuitting()
    {
        
        
        OptionPanel.Instance.HidePanel();
        if(RateUsProcess.Instance.IsRatingInProgress())
        {
            ExitApplication();
            return;
        }
        if (!isQuitting)
        {
            isQuitting = true;
            // The first Escape opens the button handler. If the handler completes, OnEscapePress
            // runs again while isQuitting is still true, so with only TryQuitting left that call
            // exits. A second Escape in the meantime also exits.
            ButtonAnimatorHandler.Instance.OpenButtonHandler((bool isCompleted) =>
            {
                if (isCompleted)
                {
                    OnEscapePress();
                }
                isQuitting = false;
            });
        }
        else
        {
            isQuitting = false;
            ExitApplication();
        }  
    }

    private  void ExitApplication()
    {
        bool success = false;
        try
        {
            // Moves the Android task to the back instead of quitting. If this throws before
            // success is set, Application.Quit is the fallback.
            var up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            var activity = up.GetStatic<AndroidJavaObject>("currentActivity");
            if (activity != null)
            {
                activity.Call<bool>("moveTaskToBack", true);
                success = true;
            }
        }
        catch (Exception)
        {
            if (!success)
                Application.Quit();
        }
    }

    public override void Update()
    {
        base.Update();
        if (!hasTouredMainScene)
        {
            // Scrolls from 1 toward 0 at 0.4 per second, so the tour takes about 2.5 seconds to
            // reach the 0.01 threshold.
            scroll.horizontalNormalizedPosition = Mathf.MoveTowards(scroll.horizontalNormalizedPosition, 0, speed * Time.deltaTime);
            if (scroll.horizontalNormalizedPosition <= 0.01f)
            {
                hasTouredMainScene = true;
                AppConstants.MainScenePos = 0f;
                if (movableObjects != null && movableObjects.Length > 0)
                {
                    for (int i = 0; i < movableObjects.Length; i++)
                    {
                        movableObjects[i].Move();
                    }
                }
                LocalStorage.SetIsTouredMainScene(true);
            }
        }
    }

    void OnDestroy()
    {
        // Leaving the scene mid-tour also marks the tour done, so the next visit restores the
        // saved position instead.
        hasTouredMainScene = true;
    }
}
