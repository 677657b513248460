/*
 * Runs the town shop screen. On Start it takes the player's profile, initializes the town data and
 * builds one TownObjectUI per prop from a template. A list entry calls SpendCoins when a prop is
 * bought; it updates and saves both the town and the profile and raises coinUpdate so every entry
 * re-checks affordability. Escape or the home button returns home.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ABC.Town;
using RENBEVIO.ABC.Profile;
using DG.Tweening;

public class TownUI : MonoBehaviour
{
    public static TownUI instance;
    float coinValue;
    bool updateCoins;

    public List<Transform> canBeBought = new List<Transform>();
    public TownObjectUI townObjectEntity;
    public Image townImage;
    public Text coinsText;
    public Transform objectContainer;

    public float minScale = 0.9f;
    public float maxScale = 1.1f;
    public float speed = 5;
    public float scrollY = 225;
    public float scrollMin = 0.5f;
    public float scrollMax = 1.5f;

    int direction = 1;
    float currentValue = 1;

    public float scrollRange = 150f;

    public int coins;
    ProfileClass profile;
    TownClass town;
    TownObjects townObjects;
    public event System.Action coinUpdate;

    List<Sprite> allImages = new List<Sprite>();

    public Vector2 testmarkerpos;

    public Camera cam;

    IWin _win;

    public Animator homeButton;

    public Material matGray;

    public ScrollBarParent scroller;

    private void Awake()
    {
        // The first TownUI to wake keeps the static instance, and later ones do not replace it.
        if (instance == null)
        {
            instance = this;
        }
        _win = GetComponent<IWin>();
        GameSceneChanger.Instance.SetNone();
    }

    void Start()
    {
        profile = ProfileManager.instance.profile;
        TownClass.instance.Initialize();
        town = TownClass.instance;
        SetUI();
    }


    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GameSceneChanger.Instance.Home();
        }
    }

    public void SpendCoins(int val, int id)
    {
        //Spending coins
        profile.coins -= val;
        coins = profile.coins;
        // Prop ids are one-based within town.props: id 3 marks props[2] as owned.
        town.props[id - 1].owned = true;

        town.Save();
        // Coin UI Visual purposes
        coinValue = profile.coins;
        updateCoins = true;

        coinsText.text = coinValue.ToString();
        profile.Save();

        // Raising coinUpdate makes each subscribed entry switch its grey look for the new balance.
        coinUpdate.Invoke();

        AnalyticsScript.Instance.SendEvent("Town", "Purchase", val);
        
    }

    public void ClickHome()
    {
        homeButton.SetTrigger("Pressed");
        GameSceneChanger.Instance.Home();
    }

    public void CheckIfComplete()
    {
        // The popup shows only when the template's parent has exactly five children.
        if (townObjectEntity.transform.parent.childCount == 5)
        {
            _win.ShowPopup(() => { });
            AnalyticsScript.Instance.SendEvent("Game", "Completed", "Town");
            AnalyticsScript.Instance.SendEvent("Town", "Purchase", "Complete");
        }
    }

    void CoinUpdate()
    {
        coinValue = Mathf.Lerp(coinValue, profile.coins, speed * Time.deltaTime * 8f);

        if (profile.coins - coinValue < 0.01f)
        {
            coinValue = profile.coins;
            updateCoins = false;
        }

        coinsText.text = coinValue.ToString("0");
    }

    void SetUI()
    {
        coinValue = coins = profile.coins;
        coinsText.text = profile.coins.ToString();

        foreach (TownObject townObject in town.props)
        {
            // Clones are placed beside the template; an owned clone destroys itself inside
            // Initialize.
            TownObjectUI newTownObject = Instantiate(townObjectEntity, townObjectEntity.transform.parent);
            newTownObject.Initialize(townObject.id, townObject.sprite, townObject.price, townObject.owned);
        }

        // Objects passed to Destroy stay until the end of the frame, so this count still includes
        // owned clones.
        int c = townObjectEntity.transform.parent.childCount;

        // Moves the current first child to the end twice. With children T, X, A, B (c = 4), the
        // first call gives X, A, B, T and the second gives A, B, T, X.
        townObjectEntity.transform.parent.GetChild(0).SetSiblingIndex(c-1);
        townObjectEntity.transform.parent.GetChild(0).SetSiblingIndex(c-1);

        // The template is hidden after cloning so only the clones stay visible.
        townObjectEntity.gameObject.SetActive(false);
    }

    public void ClickToAddCoins()
    {
    }

    public void StopScrolling()
    {
        scroller.StopMovement();
    }
}
