/*
 * Cycles through allPromoData and puts each entry's icon on roundPromoImage every
 * AppConstants.PROMO_DELAY seconds from Start on. ShowPromo fills the main image with a random
 * splash from the current entry. It also records that entry's market id, which the click analytics
 * send.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Soomla.Profile;

public class RoundPromoPanel : MonoBehaviour
{
    public static RoundPromoPanel Instance;
    public Image roundPromoImage, mainImage;
    public RoundPromoInfo[] allPromoData;

    private RoundPromoInfo chosenPromo;

    System.Diagnostics.Stopwatch watch;
    int currentElement;
    string marketUrl;
    private Animator anim;

    void Start()
    {
        anim = roundPromoImage.GetComponent<Animator>();
        // allPromoData needs at least one entry, because index 0 is read here.
        chosenPromo = allPromoData[0];

        // The zero initial delay runs the first change at once, starting at element 0.
        InvokeRepeating("ChangeThePromoData", 0.0f,AppConstants.PROMO_DELAY);

    }

    public void Awake()
    {
        Instance = this;
    }

    public void OnClickHandle()
    {
        AnalyticsScript.Instance.SendEvent("GoingToMarket " + PromotionType.RoundPromo, MarketInfo.Google.ToString(), marketUrl);

        ButtonAnimatorHandler.Instance.OpenButtonHandler(

            (isCompleted) =>
            {
            });

    }

    public IEnumerator RunPopupDestroy()
    {
        yield break;
    }

    public void ShowPromo()
    {
        marketUrl = chosenPromo.marketId;
        AnalyticsScript.Instance.SendEvent("RoundPromo Button Clicked " + PromotionType.RoundPromo, MarketInfo.Google.ToString(), marketUrl);
        // Random.Range with int bounds excludes the upper one, so any index from 0 to Length-1 can
        // be picked.
        mainImage.sprite = chosenPromo.splashImage[UnityEngine.Random.Range(0, chosenPromo.splashImage.Length)];
    }

    public void CloseThePanel()
    {
    }

    void ChangeThePromoData()
    {
        chosenPromo = allPromoData[currentElement];
        roundPromoImage.sprite = chosenPromo.iconSprite;
        SparkleEffect();
        IncrementTheCurrentPromoElement();
    }

    void IncrementTheCurrentPromoElement()
    {
        // With 3 entries the index goes 0, 1, 2, then wraps back to 0.
        if (currentElement < allPromoData.Length - 1)
        {
            currentElement++;
        }
        else if (currentElement == allPromoData.Length - 1)
        {
            currentElement = 0;
        }
    }



    public void SparkleEffect()
    {
        if (!roundPromoImage.enabled)
        {
            return;
        }
    }

}

/// <summary>
/// Serializable so each promo's market id, icon and splash images can be set in the Inspector.
/// </summary>
[System.Serializable]
public class RoundPromoInfo
{
    public string marketId;
    public Sprite iconSprite;
    public Sprite[] splashImage;
}
