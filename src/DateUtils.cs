/*
 * Stores a DateTime in PlayerPrefs as six integer keys under a prefix chosen by the caller and
 * reads it back as UTC. It also gives the whole seconds that have passed since a saved or a given
 * time. A prefix must go through SaveDateTime before GetDateTime can return a stored value.
 */
using System;
using UnityEngine;

public static class DateUtils
{
    public static DateTime GetDateTime(string prefix)
    {
        var time = new DateTime();

        // Missing keys read as 0, and a year, month or day of 0 makes the DateTime constructor
        // throw, so a prefix that was never saved falls through to the catch.
        int year = PlayerPrefs.GetInt(prefix + "year", 0);
        int month = PlayerPrefs.GetInt(prefix + "month", 0);
        int day = PlayerPrefs.GetInt(prefix + "day", 0);
        int hour = PlayerPrefs.GetInt(prefix + "hour", 0);
        int minute = PlayerPrefs.GetInt(prefix + "minute", 0);
        int second = PlayerPrefs.GetInt(prefix + "second", 0);

        try
        {
            LogToGUI.Log(year + ":" + month + ":" + day + ":" + hour + ":" + minute + ":" + second);
            time = new DateTime(year, month, day, hour, minute, second, DateTimeKind.Utc);
        }
        catch (Exception exception)
        {
            LogToGUI.Log(exception.Message + " mess");
            // Invalid stored parts give the current time, so the elapsed-seconds helpers return 0
            // for that prefix and don't throw.
            return DateTime.UtcNow;
        }

        return time;
    }

    public static void SaveDateTime(string prefix, DateTime time)
    {
        // The fields are stored as given and read back tagged UTC, so a local time passed here
        // comes back shifted by the local offset; milliseconds are dropped.
        PlayerPrefs.SetInt(prefix + "year", time.Year);
        PlayerPrefs.SetInt(prefix + "month", time.Month);
        PlayerPrefs.SetInt(prefix + "day", time.Day);
        PlayerPrefs.SetInt(prefix + "hour", time.Hour);
        PlayerPrefs.SetInt(prefix + "minute", time.Minute);
        PlayerPrefs.SetInt(prefix + "second", time.Second);
        PlayerPrefs.Save();
    }

    public static int DifferenceInTimeFromNow_SEC(string prefix)
    {
        // The cast truncates toward zero: 90.7 seconds gives 90, and a saved time in the future
        // gives a negative count.
        return (int) DateTime.UtcNow.Subtract(GetDateTime(prefix)).TotalSeconds;
    }

    public static int DifferenceInTimeFromNow_SEC(DateTime dateTime)
    {
        return (int)DateTime.UtcNow.Subtract(dateTime).TotalSeconds;
    }
}
