/*
 * Shows a cross-promotion icon that rotates every PROMO_DELAY seconds, unless any item has been
 * purchased; then the icon is hidden and rotation is cancelled. Awake runs Initialize, which picks
 * the first promo and decides visibility; Start then applies it with Set. Clicking the icon builds
 * a ShowPromo, hides ads and registers Hide as a back action. Hide reverses those three steps.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LocalPromo : MonoBehaviour, ICrossPromotion {

	public ShowAds ads;
	public RawImage promoPanel;
	public Image promoIcon;
	public Image parentalTimer;
	public Button promoButton;
    public PromoParental parental;
    public Promo[] promo;

	public float parentalSpeed = 1f;

	private bool _showLocalPromo;
	public int currentPromo = -1;

	public ShowPromo sp;

	void Awake()
	{
		Initialize();
	}
	void Start()
	{
		Set();
	}
	public void Initialize()
	{
		currentPromo = UnityEngine.Random.Range(0, promo.Length);
		promoPanel.gameObject.SetActive(false);
		InvokeRepeating("UpdateRoundPromo", AppConstants.PROMO_DELAY, AppConstants.PROMO_DELAY);
		// Decided once in Awake, so a purchase made later does not hide the icon until this
		// component is initialized again.
		_showLocalPromo = !SoomlaHandler.Instance.IfAnyItemPurchased();
	}

	void Set()
	{
		if (_showLocalPromo)
		{
			EnablePromo();
		}
		else
		{
			DisablePromo();
		}
	}	
	void EnablePromo()
	{
		promoIcon.sprite = promo[currentPromo].icon;
		promoIcon.gameObject.SetActive(true);
	}	
    /// <summary>
    /// Forwards to the ShowPromo built by Show; sp is null before Show and after Hide.
    /// </summary>
    public void ParentalClick()
    {
        sp.ClickButton();
    }

	public void DisablePromo()
	{
		// Also stops the repeating UpdateRoundPromo scheduled in Initialize.
		CancelInvoke();
		promoIcon.gameObject.SetActive(false);
	}


	public void ClickIcon()
	{
		Show();
	}


	public bool Show()
	{
		try
		{
			sp = new ShowPromo(promoButton, promoPanel, promo[currentPromo],parental, Hide);

			if (sp == null)
			{ throw new Exception("Failed to create Promo"); }
			if (ads != null)
			{ ads.Hide(); }
			MainAppInput input = UserInput.Instance as MainAppInput;
			if (input != null)
			{
				input.AddBack(Hide);
			}
			return true;
		}
		catch (Exception e)
		{
			AnalyticsScript.Instance.SendError("LocalPromo", e.Message);
			return false;
		}
	}

	void PromoComplete()
	{
		Hide();
	}
	
	public void Hide()
	{
		LogToGUI.Log("Hiding local promo");
		promoPanel.gameObject.SetActive(false);
		sp = null;
		if (ads != null)
		{ ads.Show(); }
		MainAppInput input = UserInput.Instance as MainAppInput;
		if (input != null)
		{
			// Closed by its own button, the promo leaves no back action behind.
			input.RemoveBack(Hide);
		}
	}	

	void UpdateRoundPromo()
	{
		int previousPromo = currentPromo;
		currentPromo = UnityEngine.Random.Range(0, promo.Length);
		if (currentPromo == previousPromo)
		{
			// With 4 promos, a previous value of 3 and a new draw of 3 give (3+1)%4 = 0, so the
			// icon changes whenever there are at least two promos.
			currentPromo = (currentPromo + 1) % promo.Length;
		}		
		promoIcon.sprite = promo[currentPromo].icon;

	}	
}
