/*
 * Shows one store item. UpdateProperties copies the item's id, price and discount into the texts,
 * and UpdateCurrency later refreshes the price by that id. A click buys the item by id. OnPurchase
 * marks it as bought and disables the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseButton : MonoBehaviour
{
    public string itemId;
    public Button button;
    public Text priceText;
    public Text itemText;
    public Text bonusText;
    public Text percOff;
    public GameObject[] extraInfoObj;

    private void Awake()
    {
        button = GetComponentInChildren<Button>();
    }

    public void UpdateProperties(VirtualGood good)
    {
        itemId = good.itemId;
        priceText.text = good.price;

        // percOff may be unassigned and is set only for a positive discount; for example, 25 shows
        // "25 %".
        if (good.percentOff > 0 && percOff != null)
        {
            percOff.text = good.percentOff.ToString() + " %";
        }
    }
    public void UpdateCurrency()
    {
        priceText.text = SoomlaHandler.Instance.GetItem(itemId).price;
    }



    /// <summary>
    /// Removes the "+ No Ads" part from the bonus text; the text stays unchanged if that part is
    /// absent.
    /// </summary>
    public void RemoveNoAdsText()
    {
        var currentText = bonusText.text;

        if (currentText.Contains("+ No Ads"))
        {
            currentText = currentText.Replace("+ No Ads", string.Empty);
            bonusText.text = currentText;
        }
    }

    public void OnClickHandle()
    {
        OtherAudioSources.Instance.PlayButtonClick();
        SoomlaHandler.Instance.BuyProductID(itemId);
    }
    public void OnPurchase()
    {

        priceText.text = "Purchased";
        button.interactable = false;
        if (extraInfoObj != null && extraInfoObj.Length > 0)
        {
            foreach (var item in extraInfoObj)
            {
                item.SetActive(false);
            }
        }


    }

}
