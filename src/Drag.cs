using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A piece the child drags. A press grabs it (a sprite through OnMouseDown, a UI element through
/// the pointer), it follows the pointer while held, and on release it reaches its target when
/// within range, else it is dropped and eases back to where it was picked up.
/// </summary>
public class Drag : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// The transform that moves; the component's own unless a subclass sets another.
    /// </summary>
    public Transform dragable;
    /// <summary>
    /// Where the piece belongs when not held, and where it is put while held.
    /// </summary>
    public Transform sourceParent;
    public Transform dragParent;
    public Transform target;

    public Vector3 sourcePosition;
    public Vector3 sourceScale;

    /// <summary>
    /// Ease back factor per second.
    /// </summary>
    public float speed = 10f;
    /// <summary>
    /// How near (in 2D) the target the piece must be released.
    /// </summary>
    public float range = 1f;

    /// <summary>
    /// Turns the pointer into world positions, unless the piece sits on a screen space overlay
    /// canvas, where screen positions are used as they are.
    /// </summary>
    public Camera viewingCamera;
    public bool isScreenSpaceOverlay;

    protected bool backToSource;
    private bool _dragging;

    protected virtual void Start()
    {
        if (dragable == null)
        {
            dragable = transform;
        }
        sourceScale = dragable.localScale;
        sourcePosition = dragable.position;
        if (sourceParent == null)
        {
            sourceParent = dragable.parent;
        }
        if (dragParent == null)
        {
            dragParent = sourceParent;
        }
        if (viewingCamera == null)
        {
            viewingCamera = Camera.main;
        }
    }

    void Update()
    {
        if (_dragging)
        {
            FollowPointer();
            if (Input.GetMouseButtonUp(0))
            {
                Release();
            }
        }
        else if (backToSource)
        {
            MoveBackToSource();
        }
    }

    void OnMouseDown()
    {
        Press();
    }

    void OnMouseUp()
    {
        Release();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Press();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Release();
    }

    void Press()
    {
        if (!_dragging && CanDrag())
        {
            Grab();
        }
    }

    void Release()
    {
        if (_dragging)
        {
            _dragging = false;
            if (target != null && Vector2.Distance(dragable.position, target.position) <= range)
            {
                TargetReached();
            }
            else
            {
                Drop();
            }
        }
    }

    void FollowPointer()
    {
        Vector3 pointer = isScreenSpaceOverlay ? Input.mousePosition : viewingCamera.ScreenToWorldPoint(Input.mousePosition);
        pointer.z = dragable.position.z;
        dragable.position = pointer;
    }

    protected virtual bool CanDrag()
    {
        return enabled;
    }

    /// <summary>
    /// Picked up where it lies and at its size, unless it is still easing back, when it keeps the
    /// place and size it came from.
    /// </summary>
    protected virtual void Grab()
    {
        if (!backToSource)
        {
            sourcePosition = dragable.position;
            sourceScale = dragable.localScale;
        }
        backToSource = false;
        _dragging = true;
        if (dragParent != null)
        {
            dragable.SetParent(dragParent);
        }
    }

    /// <summary>
    /// Released on the target; the piece stays where it was let go.
    /// </summary>
    protected virtual void TargetReached()
    {
        backToSource = false;
    }

    /// <summary>
    /// Released away from the target: the piece starts easing back.
    /// </summary>
    protected virtual void Drop()
    {
        backToSource = true;
    }

    /// <summary>
    /// Runs each frame while easing back; once there, the piece is back under its parent at its own
    /// size.
    /// </summary>
    protected virtual void MoveBackToSource()
    {
        dragable.position = Vector3.Lerp(dragable.position, sourcePosition, Time.deltaTime * speed);
        if (Vector3.Distance(dragable.position, sourcePosition) < 0.01f)
        {
            dragable.position = sourcePosition;
            dragable.SetParent(sourceParent);
            dragable.localScale = sourceScale;
            backToSource = false;
        }
    }

    /// <summary>
    /// Lets go without moving: no longer held and not easing back.
    /// </summary>
    protected void Reset()
    {
        _dragging = false;
        backToSource = false;
    }
}
