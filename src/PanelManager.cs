/*
 * Tracks one open IPanel: ShowPanel opens it with this manager, and HideActivePanel closes and
 * forgets it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PanelManager : MonoBehaviour, IPanelManager {

    public Image background;
	private IPanel activePanel;

    public event Action hide;

	public void ShowPanel(GameObject panel)
	{
		// Replaces any previous active panel without closing it.
		activePanel = panel.GetComponent<IPanel> ();

		if (activePanel != null) {
			activePanel.Open (this);
		}
	}

	public void HideActivePanel()
	{
		if (activePanel != null) 
		{
			activePanel.Close ();
			activePanel = null;
		}
	}
}
