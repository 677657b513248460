/*
 * Holds the puzzle order and shows one puzzle at a time in a scroll view. SetData orders the free
 * puzzles first and the rest after them, each group shuffled. Every move goes through the
 * PopulatePuzzles coroutine, which waits for the end of the frame, clears the scroll content and
 * builds a new puzzle prefab with its sprite and audio clip. Next and previous wrap around at the
 * ends, and RefreshPuzzle rebuilds the current puzzle only while it is unsolved.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static GameData;
using UnityEngine.UI;
using DG.Tweening;
using UnityStndard;
using System.Linq;
using System;

public class JoinDotsNavigation : MonoBehaviour {

	public Button NextButton;
	public Button PrevButton;
	public Button BackButton;

	public ScrollRect PuzzleHolder;
	public GameObject PuzzlePrefab;

	public Image HandImage;
	public Sprite DefaultHandSprite;
	public Sprite AltHandSprite;
	public bool AllowNavigation = true;

	public List<DotsPuzzleHolder> _allPuzzles;
	private int _currentPuzzleIndex;

	public DotsPuzzleHolder CurrentPuzzle;
	private GameAssets _gameAssets;
	public AssetBundleAssetList assetList;
    private AudioSource _audioSource;
	// Use this for initialization
	void Start () {

		if(NextButton)
		{
			NextButton.onClick.RemoveAllListeners();
			NextButton.onClick.AddListener(NextPuzzle);
		}
		if(PrevButton)
		{
			PrevButton.onClick.RemoveAllListeners();
			PrevButton.onClick.AddListener(PrevPuzzle);
		}
		if(BackButton)
		{
			BackButton.onClick.RemoveAllListeners();
			BackButton.onClick.AddListener(PressBack);
		}
		if(HandImage)
		{
			HandImage.DOFade(0,0);
		}

		// Reads the asset store from the activity manager, so Instance must already be set, and
		// sprite and clip lookups need Start to have run.
		_gameAssets = JoinDotsActivityManager.Instance.gameObject.GetComponent<GameAssets>();
	}

	public void SetData(List<JoinCharacterPuzzle> puzzles, AudioSource audioSource){
        print("Error after this");
        _allPuzzles = new List<DotsPuzzleHolder>();
        _audioSource = audioSource;
		// For puzzles A (free), B (not free) and C (free), the order is A and C in random order,
		// then B.
		puzzles.FindAll(x=>x.IsFree==true).Shuffle().Concat(puzzles.FindAll(x=>x.IsFree==false).Shuffle()).ForEach(x=>_allPuzzles.Add(new DotsPuzzleHolder(x)));
		StartCoroutine(PopulatePuzzles(0));
	}

	IEnumerator PopulatePuzzles(int index){
		// The index changes at once, but CurrentPuzzle and AllowNavigation change only after the
		// frame wait below.
		_currentPuzzleIndex = index;
		Canvas.ForceUpdateCanvases();
		yield return new WaitForEndOfFrame();
		PuzzleHolder.content.gameObject.DestroyChildren();
		var puzzleObj = Instantiate(PuzzlePrefab, Vector3.zero, Quaternion.identity);
		if(puzzleObj)
		{
			puzzleObj.transform.SetParent(PuzzleHolder.content, false);
			PuzzleObject puzzle = puzzleObj.GetComponent<PuzzleObject>();
			if(puzzle)
			{
				// The sprite and the clip are both looked up from the puzzle's ImageUrl.
				puzzle.SetData(ref _allPuzzles, index, HandImage, DefaultHandSprite, AltHandSprite,GetTheTextureFromAssetBundle( _allPuzzles[index].Puzzle.ImageUrl), GetTheCurrentObjectAudioClip( _allPuzzles[index].Puzzle.ImageUrl),_audioSource);
			}
		}

		CurrentPuzzle = _allPuzzles[_currentPuzzleIndex];
		AllowNavigation = true;
	}
    private Sprite GetTheTextureFromAssetBundle(string imageName)
	{
		// Only the text before the first dot is used, so "apple.png" becomes "apple".
		string[] splitString = imageName.Split('.');

        return _gameAssets.GetAsset<Sprite>(splitString[0]);


	}
     private AudioClip GetTheCurrentObjectAudioClip (string imageName)
	{
		string[] splitString = imageName.Split('.');

		// The first entry whose spriteName matches gives the audio name; if none match, the result
		// is null.
		for (var i = 0; i < assetList.allDataProperties.Count; i++)
		{
			if( splitString[0] == assetList.allDataProperties[i].spriteName)
			{
				return _gameAssets.GetAsset<AudioClip>(assetList.allDataProperties[i].audioName);
			}
		}

		return null;
    }


	public void NextPuzzle()
	{
		if (!AllowNavigation)
			return;
		// With five puzzles at index 4, the clamp gives 5, which is past the last index and wraps
		// to 0.
		int newIndex = Mathf.Clamp(_currentPuzzleIndex + 1,0, _allPuzzles.Count);

		if (newIndex > _allPuzzles.Count - 1)
		{
			newIndex = 0;
		}
		StartCoroutine(PopulatePuzzles(newIndex));
	}

	public void PrevPuzzle()
	{
		if (!AllowNavigation)
			return;
		// At index 0 the clamp gives -1, which wraps to the last index, 4 for five puzzles.
		int newIndex = Mathf.Clamp(_currentPuzzleIndex - 1, -1, _allPuzzles.Count);
		if (newIndex < 0)
		{
			newIndex = _allPuzzles.Count - 1;
		}

		StartCoroutine(PopulatePuzzles(newIndex));
	}


	void OnEnable()
	{
	}
	
	void OnDisable()
	{
	}
	void PressBack()
	{
	}

	/// <summary>
	/// The manager calls this on release; a solved puzzle is left as it is.
	/// </summary>
	public void RefreshPuzzle()
	{
		if (_allPuzzles[_currentPuzzleIndex].Solved == false)
		{
			PuzzleHolder.content.gameObject.DestroyChildren();
			StartCoroutine(PopulatePuzzles(_currentPuzzleIndex));
		}
	}
    
 

}
