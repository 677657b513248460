using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using static GameData;

/// <summary>
/// One join-the-dots puzzle: its picture and its dots at StarPositions, numbered from StartIndex
/// (lettered, 1 = A, for an alphabet puzzle). The child presses the next dot and, holding on,
/// moves over the others in order; each dot joined plays its number. The hand points at the next
/// dot. Joining the last dot marks the puzzle solved in the shared list, plays the object's clip
/// and completes the round. Releasing before that lets JoinDotsActivityManager rebuild the puzzle.
/// </summary>
public class PuzzleObject : MonoBehaviour
{
    public Image picture;
    public RectTransform dotsParent;
    /// <summary>
    /// An inactive dot to copy: an Image with a Text child for its number.
    /// </summary>
    public Image dotPrefab;
    public Sprite joinedDot;
    /// <summary>
    /// How near a dot (in screen pixels) the pointer has to come to join it.
    /// </summary>
    public float dotRadius = 40f;

    private List<DotsPuzzleHolder> _allPuzzles;
    private int _index;
    private Image _hand;
    private Sprite _defaultHand;
    private Sprite _altHand;
    private AudioClip _clip;
    private AudioSource _audioSource;

    private List<Image> _dots = new List<Image>();
    private int _nextDot;

    void OnEnable()
    {
        JoinDotsActivityManager.OnClickOnDots += ClickOnDots;
        JoinDotsActivityManager.OnReleaseCleanUp += ReleaseCleanUp;
        JoinDotsActivityManager.OnMouseUp += PointHand;
    }

    void OnDisable()
    {
        JoinDotsActivityManager.OnClickOnDots -= ClickOnDots;
        JoinDotsActivityManager.OnReleaseCleanUp -= ReleaseCleanUp;
        JoinDotsActivityManager.OnMouseUp -= PointHand;
    }

    public void SetData(ref List<DotsPuzzleHolder> allPuzzles, int index, Image hand, Sprite defaultHand, Sprite altHand, Sprite sprite, AudioClip clip, AudioSource audioSource)
    {
        _allPuzzles = allPuzzles;
        _index = index;
        _hand = hand;
        _defaultHand = defaultHand;
        _altHand = altHand;
        _clip = clip;
        _audioSource = audioSource;

        DotsPuzzleHolder holder = _allPuzzles[_index];
        JoinCharacterPuzzle puzzle = holder.Puzzle;
        picture.sprite = sprite;
        for (int i = 0; i < puzzle.StarPositions.Count; i++)
        {
            int number = puzzle.StartIndex + i;
            string label = puzzle.Type == JoinElementPuzzleTypes.AlphabetPuzzle ? ((char)('A' + number - 1)).ToString() : number.ToString();
            Image dot = Instantiate(dotPrefab, dotsParent);
            dot.name = "Dot" + label;
            dot.gameObject.SetActive(true);
            dot.rectTransform.anchoredPosition = puzzle.StarPositions[i];
            dot.GetComponentInChildren<Text>().text = label;
            _dots.Add(dot);
        }

        // A puzzle solved before is shown joined, and is not rebuilt on release.
        if (holder.Solved)
        {
            for (; _nextDot < _dots.Count; _nextDot++)
            {
                _dots[_nextDot].sprite = joinedDot;
            }
        }
        _hand.sprite = _defaultHand;
        PointHand();
        JoinDotsActivityManager.Instance.RefreshOnMouseUp = !holder.Solved;
    }

    /// <summary>
    /// A press is handed to the manager, and so is the pointer while a link goes on.
    /// </summary>
    void Update()
    {
        JoinDotsActivityManager manager = JoinDotsActivityManager.Instance;
        if (Input.GetMouseButtonDown(0) || manager.linkPossible && Input.GetMouseButton(0))
        {
            manager.ClickDots(Input.mousePosition);
        }
    }

    /// <summary>
    /// Only the next dot joins; reaching it starts the link or carries it on.
    /// </summary>
    void ClickOnDots(Vector3 position)
    {
        if (_nextDot >= _dots.Count
            || Vector2.Distance(position, _dots[_nextDot].transform.position) > dotRadius)
        {
            return;
        }
        JoinDotsActivityManager.Instance.linkPossible = true;
        _hand.sprite = _altHand;

        _dots[_nextDot].sprite = joinedDot;
        JoinDotsActivityManager.Instance.Correct(_allPuzzles[_index].Puzzle.StartIndex + _nextDot);
        _nextDot++;
        if (_nextDot < _dots.Count)
        {
            PointHand();
        }
        else
        {
            Solved();
        }
    }

    void Solved()
    {
        _allPuzzles[_index].SetState(true);
        JoinDotsActivityManager.Instance.RefreshOnMouseUp = false;
        PointHand();
        _audioSource.clip = _clip;
        _audioSource.Play();
        JoinDotsActivityManager.Instance.Complete();
    }

    void ReleaseCleanUp()
    {
        _hand.sprite = _defaultHand;
    }

    /// <summary>
    /// The hand shows on the next dot, and goes once every dot is joined.
    /// </summary>
    void PointHand()
    {
        _hand.gameObject.SetActive(_nextDot < _dots.Count);
        if (_nextDot < _dots.Count)
        {
            _hand.transform.position = _dots[_nextDot].transform.position;
            _hand.DOFade(1, 0.3f);
        }
    }
}
