// Stand-in for the UniAndroidPermission plug-in (UniAndroidPermission, AndroidPermission); Android is not available here.
using System;
using System.Collections.Generic;

public enum AndroidPermission { WRITE_EXTERNAL_STORAGE }

/// <summary>
/// A permission is held once a request was allowed. Test switch: UserAllows (default true) is
/// the user's answer to a request; setting it false also takes back what was allowed, as
/// revoking in the device settings would.
/// </summary>
public static class UniAndroidPermission
{
    static readonly HashSet<AndroidPermission> granted = new HashSet<AndroidPermission>();
    static bool userAllows = true;

    public static bool UserAllows
    {
        get { return userAllows; }
        set
        {
            userAllows = value;
            if (!value)
            {
                granted.Clear();
            }
        }
    }

    public static bool IsPermitted(AndroidPermission permission)
    {
        return granted.Contains(permission);
    }

    public static void RequestPremission(AndroidPermission permission, Action onAllow, Action onDeny)
    {
        if (userAllows)
        {
            granted.Add(permission);
            onAllow?.Invoke();
        }
        else
        {
            onDeny?.Invoke();
        }
    }
}
