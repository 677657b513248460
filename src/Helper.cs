/*
 * Base class for hint visuals: every ShowHelper overload ends in the one-argument version, which
 * records the id and registers this helper with HelperManager. HideHelper does nothing here.
 */
using UnityEngine;

public class Helper : MonoBehaviour {

    virtual public void HideHelper()
    {

    }

    public string id;

    virtual public void ShowHelper(string id)
    {
        this.id = id;
        HelperManager.Instance.AddHelper(this);
    }

    /// <summary>
    /// The extra parameters are ignored here; subclasses override the overload they use.
    /// </summary>
    virtual public void ShowHelper(string id, bool shouldMove = true)
    {
        this.ShowHelper(id);
    }

    virtual public void ShowHelper(string id, Transform start, float scale = 0.5f)
    {
        this.ShowHelper(id);
    }

    virtual public void ShowHelper(string id, Transform start, Transform end, float scale = 2f)
    {
        this.ShowHelper(id);
    }

}
