/*
 * Represents one buyable town prop in the shop list. TownUI creates it and calls Initialize; an
 * owned prop is moved straight into its town target and the entry is destroyed. For an unowned
 * prop the player drags the image: if it comes near its TownObjectTarget while affordable, the
 * target takes it and TownUI spends the coins; otherwise it glides back. TownUI's coinUpdate event
 * keeps the grey or normal look in step with the balance.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class TownObjectUI : MonoBehaviour, IPointerDownHandler
{
    bool holding, owned;
    public bool moveToTown;
    public int id;
    public Text priceText;
    int price;
    public Image image;
    public TownObjectTarget targetInTown;
    bool initialized = false;
    bool inList = true;
    bool atPlace = true;

    Shadow shadow;

    Vector3 listLocalPos;

    Animator anim;

    int direction = 1;
    bool changeShader = true;
    float currentValue = 1;

    private void Update()
    {
        // Update does nothing until Initialize has run, and stops once the entry has left the
        // list.
        if (!owned && initialized && inList)
        {
            if (moveToTown)
            {
                MoveToTown();
            } else if(price <= TownUI.instance.coins)
            {
                AvailableEffect();
            }

            if (holding)
            {
                Wander();
            }
            else if (!atPlace)
            {
                MoveBackToList();
            }
            if (holding && Input.GetMouseButtonUp(0))
            {
                Drop();
            }
        }
    }

    public void Initialize(int id, Sprite sprite, int price, bool owned)
    {
        this.id = id;
        this.image.sprite = sprite;
        initialized = true;
        anim = image.GetComponent<Animator>();
        shadow = image.GetComponent<Shadow>();
        // Subscribed before either branch; OnDestroy removes it, including for owned props
        // destroyed just below.
        TownUI.instance.coinUpdate += ChangeAvailability;

        if (owned)
        {
            // The target is the child of the town image whose name is the id, for example id 4
            // looks up "4".
            targetInTown = TownUI.instance.townImage.transform.Find(id.ToString()).GetComponent<TownObjectTarget>();
            image.transform.SetParent(targetInTown.transform);
            image.transform.localPosition = Vector3.zero;
            image.transform.localScale = Vector3.one;
            Destroy(image.GetComponent<Animator>());
            Destroy(gameObject);
        }
        else
        {
            this.price = price;
            priceText.text = price.ToString();
            targetInTown = TownUI.instance.townImage.transform.Find(id.ToString()).GetComponent<TownObjectTarget>();
            ChangeAvailability();
        }
    }

    void AvailableEffect()
    {
    }

    void MoveToTown()
    {
        anim.enabled = true;
        float t = TownUI.instance.speed * Time.deltaTime * 30f;
        image.transform.localPosition = Vector3.Lerp(image.transform.localPosition, listLocalPos, t);
        image.transform.localScale = Vector3.Lerp(image.transform.localScale, Vector3.one, t);

        if (Vector3.Distance(image.transform.localPosition, listLocalPos) < 0.1f)
        {
            image.transform.localPosition = listLocalPos;
            image.transform.localScale = Vector3.one;
            inList = false;
            Destroy(gameObject);
        }
    }

    void Wander()
    {
        image.transform.position = (Vector2)TownUI.instance.cam.ScreenToWorldPoint(Input.mousePosition);
        image.transform.localScale = Vector2.one * 1.7f;

        // The purchase happens while still dragging, as soon as the image comes within the
        // target's radius with enough coins. changeShader is cleared first so later coin updates
        // leave this image's material alone.
        if (Vector2.Distance(image.transform.position, targetInTown.transform.position) < targetInTown.radius && price <= TownUI.instance.coins) {
            changeShader = false;
            targetInTown.Take(image.transform);
            TownUI.instance.SpendCoins(price, id);
            Destroy(gameObject);
        }
    }

    void ChangeAvailability()
    {
        if (!changeShader) { return; }

        // Affordable props use the default material and a shadow, and others get TownUI's grey
        // material and no shadow.
        if (price <= TownUI.instance.coins) { 
                image.material = null;
                shadow.enabled = true;
        }
        else
        {
            image.material = TownUI.instance.matGray;
            shadow.enabled = false;
        }
    }

    void MoveBackToList()
    {
        // Vector3.Lerp clamps t to 1, so with speed 5 at 60 fps (5 × 0.0167 × 30 = 2.5) the image
        // snaps home in one frame. Speed 0.1 gives t = 0.05, covering 5% of the gap each frame.
        // The snap below ends the approach within 0.1 units.
        float t = TownUI.instance.speed * Time.deltaTime * 30f;
        image.transform.localPosition = Vector3.Lerp(image.transform.localPosition, listLocalPos, t);
        image.transform.localScale = Vector3.Lerp(image.transform.localScale, Vector3.one, t);

        if (Vector3.Distance(image.transform.localPosition, listLocalPos) < 0.1f) {
            image.transform.localPosition = listLocalPos;
            image.transform.localScale = Vector3.one;
            shadow.enabled = true;
            atPlace = true;
        }
    }

    public void OnPointerDown(PointerEventData e)
    {
        // Only affordable props can be picked up. The list position is kept for the return trip,
        // and the image is moved under TownUI so it leaves the list while dragged.
        if (owned || price > TownUI.instance.coins) { return; }
        listLocalPos = image.transform.localPosition;
        image.transform.SetParent(TownUI.instance.transform);
        TownUI.instance.StopScrolling();
        shadow.enabled = false;
        atPlace = false;
        holding = true;
    }

    public void Drop()
    {
        if (!holding) { return; }
        // Returns the image under this entry as its first sibling; MoveBackToList then moves it
        // home over the next frames.
        image.transform.SetParent(transform);
        image.transform.SetAsFirstSibling();
        holding = false;
    }

    void ScaleThings()
    {
        float val = Mathf.Abs(transform.position.y - TownUI.instance.scrollY) / TownUI.instance.scrollRange;
        val = val > TownUI.instance.scrollMax ? TownUI.instance.scrollMax : val < TownUI.instance.scrollMin ? TownUI.instance.scrollMin : val;
        transform.localScale = Vector3.one * ((TownUI.instance.scrollMax + TownUI.instance.scrollMin) - val);
    }
    private void OnDestroy()
    {
        TownUI.instance.coinUpdate -= ChangeAvailability;
    }
}
