/*
 * Shows the player's coin count and adds coins to the shared profile. Awake hooks scene events:
 * any scene hides the coin UI, and a game scene shows it and refreshes the text. Start takes the
 * profile from ProfileManager, so that manager's Awake must already have run. Each increment
 * changes the profile, saves it, plays a sound and the animation, then redraws the text.
 */
using UnityEngine;
using UnityEngine.UI;
using RENBEVIO.ABC.Profile;

public class CoinManager : MonoBehaviour
{
    public static CoinManager instance = null;
    public Text coinText;
    public GameObject ui;
    public Camera cam;
    public Transform marker;
    public float maxDistance = 3, speed = 1;
    private Vector3 midPoint, target;
    private float radius;
    bool animate, finalTarget;
    Animation anim;
    ProfileClass profile;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        anim = GetComponent<Animation>();
        SceneDelegates.Instance.AnyScene += AnyScene;
        SceneDelegates.Instance.GameScene += AppScenes;
    }

    private void Start()
    {
        profile = ProfileManager.instance.profile;
    }

    private void Update()
    {
    }

    private void AppScenes()
    {
        ui.SetActive(true);
        SetUI();
    }

    private void AnyScene()
    {
        ui.SetActive(false);
    }

    public void IncrementCoins()
    {
        // Adds the fixed reward, 5 with the shown constant, and saves at once so the balance
        // survives a restart.
        profile.coins += ConstantValues.rewardCoins;
        profile.Save();
        OtherAudioSources.Instance.PlayCoin();
        anim.Play();
        SetUI();
    }

    public void IncrementCoins(int n)
    {
        profile.coins += n;
        profile.Save();
        OtherAudioSources.Instance.PlayCoin();
        anim.Play();
        SetUI();
    }

    public void SetUI()
    {
        coinText.text = profile.coins.ToString();
    }

    public void TakeMeToTown()
    {
        GameSceneChanger.Instance.ChangeScene("Town", true);
    }
}
