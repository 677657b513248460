/*
 * Shows the profile's coin count and adds ConstantValues.rewardCoins per IncrementCoins call,
 * saving the profile and then playing the coin sound and animation.
 */
using UnityEngine;
using UnityEngine.UI;
using RENBEVIO.ABC.Profile;

public class GameCoins : MonoBehaviour, ICoin
{

    public Animation anim;
    public Text coinText;

    private const int INCREMENT_COINS_BY = 5;
    private ProfileClass profile;

    void Start()
    {
        // IncrementCoins and Save use this cached profile, so they must not run before Start.
        profile = ProfileManager.instance.profile;
        coinText.text = profile.coins.ToString();
    }

    void SetUI()
    {
        OtherAudioSources.Instance.PlayCoin();
        coinText.text = profile.coins.ToString();
        anim.Play();
    }

    public void TakeMeToTown()
    {
        GameSceneChanger.Instance.ChangeScene("Town",true);
    }

    public void IncrementCoins()
    {
        profile.coins += ConstantValues.rewardCoins;
        Save();
        SetUI();
    }

    public void Save()
    {
        profile.Save();
    }
}
