/*
 * Checks connectivity by requesting a fixed web page with the legacy WWW class inside a coroutine
 * on the caller's MonoBehaviour; the callback gets false if the request reports an error and true
 * otherwise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class InternetConnectionCheck  {
    static IEnumerator CheckInternetConnection(Action<bool> action)
    {
        WWW www = new WWW("http://google.com");
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            action(false);
        }
        else
        {
            action(true);
        }
    }

    public static void CheckConnection(MonoBehaviour obj, Action<bool> action)
    {
        // If obj is destroyed or its GameObject is deactivated before the response comes, the
        // coroutine stops and action is never called.
        obj.StartCoroutine(CheckInternetConnection(action));
    }
}
