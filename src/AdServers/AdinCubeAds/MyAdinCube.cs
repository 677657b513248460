/*
 * Sets the AdinCube Android app key on Start, but only when it is not the first run and ads are
 * enabled.
 */
using UnityEngine;

namespace AdServers.AdinCubeAds
{
    public class MyAdinCube : MonoBehaviour
    {
        const string APP_KEY = "YOUR_ADINCUBE_APP_KEY";
        void Start()
        {
            if(!AppConstants.IS_FIRST_TIME && AppConstants.SHOW_ADS)
            AdinCube.SetAndroidAppKey(APP_KEY);
        }
    }
}
