/*
 * A world-space hint pointer with three modes: pulse in place at a transform, loop a straight move
 * between two transforms, or loop along a given point path. The first two modes register with
 * HelperManager once per id; the path mode skips HelperManager entirely. Each mode keeps the
 * target's x and y and sets z to zPos units past the main camera's z.
 */
using DG.Tweening;
using UnityEngine;

public class Helper3D : Helper
{

    public Transform helperObj;

    static Helper3D _Instance;

    public static Helper3D Instance
    {
        get
        {
            return _Instance;
        }
        set
        {
            // Replacing the instance first removes the old helper from HelperManager without
            // marking its id as shown, so that hint can appear again later.
            if (_Instance != null)
            {
                HelperManager.Instance.RemoveHelper(_Instance.id, false);
            }

            _Instance = value;
        }
    }

    SpriteRenderer stars;
    float zPos = 2;

    private void Awake()
    {
        // Writes the field directly, so the setter's removal of a previous helper does not run
        // here.
        _Instance = this;
        // Caches the first SpriteRenderer under helperObj; every show mode turns it off.
        stars = helperObj.GetComponentInChildren<SpriteRenderer>();

    }

    public override void ShowHelper(string id, Transform start, float scale = 0.5f)
    {
        if (HelperManager.Instance.IsHelperShown(id))
        {
            return;
        }

        base.ShowHelper(id);

        helperObj.gameObject.SetActive(true);
        // Only this in-place mode runs the animator; the moving modes disable it.
        helperObj.GetComponentInChildren<Animator>().enabled = true;
        stars.enabled = false;
        // z is the camera z plus zPos: a camera at -10 puts the pointer at -8.
        helperObj.transform.position = new Vector3(start.position.x, start.position.y, Camera.main.transform.position.z + zPos);
        helperObj.localScale = Vector3.one * scale;
    }

    public override void ShowHelper(string id, Transform start, Transform end, float scale = 2f)
    {

        if (HelperManager.Instance.IsHelperShown(id))
        {
            return;
        }

        base.ShowHelper(id);

        helperObj.gameObject.SetActive(true);
        helperObj.GetComponentInChildren<Animator>().enabled = false;
        stars.enabled = false;
        helperObj.transform.position = new Vector3(start.position.x, start.position.y, Camera.main.transform.position.z + zPos);
        helperObj.localScale = Vector3.one * scale;
        // Earlier tweens are killed first so an old loop doesn't fight the new move.
        helperObj.DOKill();

        // Each 1.5-second loop restarts from start, because SetLoops(-1) repeats without end.
        helperObj.DOMove(new Vector3(end.position.x, end.position.y, Camera.main.transform.position.z + zPos), 1.5f).SetLoops(-1);

    }

    /// <summary>
    /// path needs at least one point, since path[0] gives the start position.
    /// </summary>
    public void ShowAlphabetHelper(Vector3[] path, float scale = 0.5f)
    {
        helperObj.gameObject.SetActive(true);
        helperObj.GetComponentInChildren<Animator>().enabled = false;
        stars.enabled = false;
        helperObj.transform.position = new Vector3(path[0].x, path[0].y, Camera.main.transform.position.z + zPos);
        helperObj.localScale = Vector3.one * scale;
        helperObj.DOKill();
        LogToGUI.Log(helperObj.transform.localScale);
        // CatmullRom draws a smooth curve through the points; the 2-second loop restarts at the
        // first point.
        helperObj.DOPath(path, 2, PathType.CatmullRom).SetLoops(-1);

    }


    public override void HideHelper()
    {

        helperObj.DOKill();
        helperObj.gameObject.SetActive(false);
    }
}
