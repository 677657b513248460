/*
 * Runs the base escape handling, then the song activity's current Back action.
 */
using UnityEngine;
using SongsActivity;

namespace ABCSongsActivity
{
    public class RhymeInput : UserInput
    {
        public ActivitySong activity;
        public override void OnEscapePress()
        {
            base.OnEscapePress();
            if (activity != null)
            {
                activity.Back();
            }
        }
    }
}
