/*
 * A singleton registry for hints: ActiveHelpers lists the helpers now on screen, and
 * scenesCounters records for each id whether its hint has been shown. Subclasses call
 * IsHelperShown before showing, and that call also creates the record for a new id. RemoveHelper
 * hides a helper and by default marks its id as shown, so that hint stays away for the life of
 * this instance. HideWhenSceneLoads hides everything without marking.
 */
using System.Collections.Generic;
using UnityEngine;

public class HelperManager : MonoBehaviour
{

    public static HelperManager Instance;
    public List<SceneCounter> scenesCounters;

    public List<Helper> ActiveHelpers;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            scenesCounters = new List<SceneCounter>();
            ActiveHelpers = new List<Helper>();
        }
        else
        {
            // A duplicate destroys only this component, not its GameObject.
            Destroy(this);
        }
    }

    public void AddHelper(Helper helper)
    {
        ActiveHelpers.Add(helper);
    }

    public void RemoveHelper(string id, bool isShown = true)
    {
        foreach (var helper in ActiveHelpers)
        {
            if (helper.id == id)
            {
                LogToGUI.Log("hiding " + helper.id);
                helper.HideHelper();
                // With isShown false, as from Helper3D's Instance setter, the helper is hidden but
                // its hint can still appear again.
                if (isShown)
                    SetHelperIsShown(id);
                // Returning straight after Remove keeps the foreach from going on over the changed
                // list; only the first helper with the id is removed.
                ActiveHelpers.Remove(helper);
                return;
            }
        }
    }

    public void HideWhenSceneLoads()
    {
        for (var index = 0; index < ActiveHelpers.Count; index++)
        {
            ActiveHelpers[index].HideHelper();
        }

        ActiveHelpers = new List<Helper>();
    }

    /// <summary>
    /// Returns true only when a record for id has isHelperShown. An unknown id gets a new record
    /// that is not shown: the first call for "x" adds SceneCounter("x") and returns false.
    /// </summary>
    public bool IsHelperShown(string id)
    {
        bool shown = false;
        foreach (var counter in scenesCounters)
        {
            if (counter.scene == id)
            {
                shown = true;
                if (counter.isHelperShown)
                {
                    return counter.isHelperShown;
                }
            }
        }

        if (!shown)
        {
            scenesCounters.Add(new SceneCounter(id));
        }

        return false;
    }

    public void SetHelperIsShown(string id)
    {
        // Marks every record with the id; an id never passed to IsHelperShown has no record, so
        // nothing is marked.
        foreach (var counter in scenesCounters)
        {
            if (counter.scene == id)
            {
                counter.isHelperShown = true;
                LogToGUI.Log("setting helper shown " + counter.scene);
            }
        }
    }
}

/// <summary>
/// A per-id record for HelperManager; scene holds the helper id that was passed to IsHelperShown.
/// </summary>
public class SceneCounter
{
    public string scene;
    public bool isHelperShown;

    public SceneCounter(string scene, bool isHelperShown = false)
    {
        this.scene = scene;
        this.isHelperShown = isHelperShown;
    }
}
