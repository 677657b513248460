/*
 * Runs the join-the-dots activity: Awake hooks Enter to the asset loader's loaded event, and Enter
 * reads the puzzle list from the "JoinDots" text resource and hands it to the navigation
 * component. Each frame, Update watches for a released mouse button or a multi-touch, may rebuild
 * the current puzzle, and raises the release events that other components subscribe to. Completion
 * waits WIN_DELAY seconds before the base class handles it. Correct picks a dot sound by folding a
 * dot index into the clip array.
 */
using static GameData;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStndard;
using DG.Tweening;
using GreedyGame.Commons;
public class JoinDotsActivityManager : Game
{
	public static Action<Vector3> OnClickOnDots;
	public static Action OnMouseUp;
	public static Action OnReleaseCleanUp;
	public static JoinDotsActivityManager Instance;
	public JoinPuzzleCollection _numberPuzzleCollection;
	public List<JoinCharacterPuzzle> _numberPuzzleDatas;
	[Header("UI References")]
	public JoinDotsNavigation PuzzleNavigation;
	[Header("logical")]
	public bool linkPossible = false;
	public bool RefreshOnMouseUp = false;
	public AudioSource audioSource;
	public AudioClip[] dotsAudioClip;
	const float WIN_DELAY = 1.5f;
	#region Mono

	protected override void Awake ()
	{
		base.Awake ();

		// Removing first means this instance's Enter is subscribed at most once.
		asset.loaded -= Enter;
		asset.loaded += Enter;
		Instance = this;
		score = RENBEVIO.ABC.Profile.ProfileManager.instance.dot;
	}
	#endregion

	#region voids
	void GetNumberPuzzleDetails()
	{
		TextAsset text = Resources.Load<TextAsset>("JoinDots");
		_numberPuzzleCollection = JsonUtility.FromJson<JoinPuzzleCollection>(text.ToString());
		_numberPuzzleDatas = new List<JoinCharacterPuzzle>(_numberPuzzleCollection.Puzzles);
	}

	void PopulatePuzzles()
	{
		if(PuzzleNavigation)
		{
			PuzzleNavigation.SetData(_numberPuzzleDatas, gameObject.GetComponent<AudioSource>());
		}
	}
	void Update()
	{
		if (Input.GetMouseButtonUp(0)
			|| Input.touchCount > 1)
		{
			// A rebuild needs both flags; linkPossible is then cleared, so a later release without
			// a new link skips it.
			if (RefreshOnMouseUp && linkPossible)
			{
				PuzzleNavigation.RefreshPuzzle();
			}

			linkPossible = false;
			// Every release raises OnReleaseCleanUp before OnMouseUp.
			if (OnReleaseCleanUp != null) {
				OnReleaseCleanUp ();
			}
			if (OnMouseUp != null) {
				OnMouseUp ();
			}
		}
	}

	public void ClickDots(Vector2 pos)
	{
		if (OnClickOnDots != null) {
			OnClickOnDots (pos);
		}
	}

	public DotsPuzzleHolder GetCurrentPuzzle()
	{
		return PuzzleNavigation.CurrentPuzzle;
	}
    #endregion

    #region overrides

    /// <summary>
    /// The navigation moves to the next puzzle before the base class starts the new game.
    /// </summary>
    public override void NewGame()
	{
		PuzzleNavigation.NextPuzzle();
		base.NewGame();
	}
    
    public void Correct(int currentIndex)
    {

        int tempCurrentIndex = currentIndex;
        // With 5 clips, index 7 maps to |7-1-5| = 1 and then to clip 0; indexes 0 and 1 both play
        // clip 0. Index 20 folds again and again: 14, 8, 2, then clip 1.
        while (tempCurrentIndex > dotsAudioClip.Length)
        {
            tempCurrentIndex = Math.Abs(tempCurrentIndex - 1 - dotsAudioClip.Length);
        }
        tempCurrentIndex = tempCurrentIndex - 1 <= 0 ? 0 : tempCurrentIndex - 1;

        audioSource.clip = dotsAudioClip[tempCurrentIndex];
        audioSource.Play();
    }

	/// <summary>
	/// Invoke finds DelayedComplete by its name, so renaming that method would stop completion
	/// without any compile error.
	/// </summary>
	public override void Complete ()
	{
		next.SetActive (false);
		Invoke ("DelayedComplete", WIN_DELAY);
	}

	public override void Next ()
	{
		base.Next ();
	}

	void DelayedComplete ()
	{
		base.Complete ();
	}

	/// <summary>
	/// Puzzle data is read before base.Enter, and it is passed to the navigation only after
	/// base.Enter.
	/// </summary>
	public override void Enter ()
	{
        GameSceneChanger.Instance.SetHome();
        GameSceneChanger.Instance.Loaded();

        GetNumberPuzzleDetails();
		base.Enter ();
		PopulatePuzzles();
	}
    
    /// <summary>
    /// Unsubscribing stops a later asset load from calling Enter again.
    /// </summary>
    public override void Exit()
    {
        base.Exit();
        asset.loaded -= Enter;
    }
    #endregion
}
/// <summary>
/// Pairs a puzzle with its solved flag, which starts false; the navigation rebuilds a puzzle on
/// refresh only while this flag is false.
/// </summary>
[Serializable]
public class DotsPuzzleHolder{
	public JoinCharacterPuzzle Puzzle;
	public bool Solved;
	public DotsPuzzleHolder(JoinCharacterPuzzle puzzle)
	{
		Puzzle = puzzle;
		Solved = false;
	}

	public void SetState(bool solved){
		Solved = solved;
	}
}
