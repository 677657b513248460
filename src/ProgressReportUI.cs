/*
 * Builds a two-tab progress report. The score tab shows per-game bars scaled to the highest game
 * score. The time tab shows per-game bars of this week's time scaled to the combined week time,
 * plus two bars comparing this and last week's totals. Start does all the setup once: it reads six
 * game records from ProfileManager, clones scoreTemplate per game, pairs each clone with the next
 * timebars entry, and gives each pair the next color from colors. Each bar's ResetUI joins
 * switchToScore or switchToTime, which the tab switches raise after toggling the two CanvasGroups.
 */
using UnityEngine;
using RENBEVIO.ABC.Profile;
using UnityEngine.UI;
using System;

public class ProgressReportUI : MonoBehaviour 
{
    public ProgressTimeEntity scoreTemplate;
    public ProgressTimeEntity thisWeekTime;
    public ProgressTimeEntity previousWeekTime;

    /// <summary>
    /// Needs at least six entries, used in the order block, memory, puzzle, trivia, wordplay, dot.
    /// </summary>
    public ProgressTimeEntity[] timebars;

    public CanvasGroup cgScore;
    public CanvasGroup cgTime;
    public float timeBarOffset;
    public Camera cam;
    public float multiplier;

    public Sprite timeIcon;
    public Sprite scoreIcon;

    public Color[] colors;
    /// <summary>
    /// Index into colors; it advances once per game and wraps to 0 when it reaches colors.Length.
    /// </summary>
    private int currentColor;

    public event Action switchToScore;
    public event Action switchToTime;

    private float weekTime;
    private float lastWeekTime;

    private Puzzle puzzle;
    private Block block;
    private Wordplay wordplay;
    private Trivia trivia;
    private Memory memory;
    private Dot dot;

    /// <summary>
    /// Highest game score, used as the divisor for every score bar.
    /// </summary>
    private float maxScore = 1;

    // Use this for initialization
    void Start () 
    {
        InitializeUI();
    }
	
    // Update is called once per frame
    void Update () 
    {
		if(Input.GetKeyDown(KeyCode.Escape)) 
        {
            GameSceneChanger.Instance.Home();
        }
	}

    void InitializeUI()
    {
       // Load
        puzzle = ProfileManager.instance.puzzle;
        block = ProfileManager.instance.block;
        wordplay = ProfileManager.instance.wordplay;
        trivia = ProfileManager.instance.trivia;
        memory = ProfileManager.instance.memory; 
        dot = ProfileManager.instance.dot;

        // Must be set before the SetGameScoreTime calls below, which divide by it.
        maxScore = FindMax(puzzle.score, block.score, wordplay.score, trivia.score, memory.score, dot.score);

        // Combined this-week time of all six games, in seconds going by the "s" suffix below. It
        // is the denominator for each per-game time bar.
        weekTime = puzzle.GetThisWeekTime() +
                    block.GetThisWeekTime() +
                    wordplay.GetThisWeekTime() +
                    trivia.GetThisWeekTime() +
                    memory.GetThisWeekTime() +
                    dot.GetThisWeekTime();
        lastWeekTime = puzzle.GetLastWeekTime() +
                    block.GetLastWeekTime() +
                    wordplay.GetLastWeekTime() +
                    trivia.GetLastWeekTime() +
                    memory.GetLastWeekTime() +
                    dot.GetLastWeekTime();

        // World-space x of the screen point that has timeBarOffset on both axes.
        multiplier = cam.ScreenToWorldPoint(Vector2.one * timeBarOffset).x;
        // ---Set Scores
        int i = 0;
        // Each call clones the template under the same parent and takes the next time bar, with i
        // running from 0 to 5.
        SetGameScoreTime(Instantiate(scoreTemplate, scoreTemplate.transform.parent), timebars[i++], block);
        SetGameScoreTime(Instantiate(scoreTemplate, scoreTemplate.transform.parent), timebars[i++], memory);
        SetGameScoreTime(Instantiate(scoreTemplate, scoreTemplate.transform.parent), timebars[i++], puzzle);
        SetGameScoreTime(Instantiate(scoreTemplate, scoreTemplate.transform.parent), timebars[i++], trivia);
        SetGameScoreTime(Instantiate(scoreTemplate, scoreTemplate.transform.parent), timebars[i++], wordplay);
        SetGameScoreTime(Instantiate(scoreTemplate, scoreTemplate.transform.parent), timebars[i++], dot);

        // The template is hidden only after cloning, so the clones start active and only they
        // remain visible.
        scoreTemplate.gameObject.SetActive(false);

        // --- Set the week times
        float timeOut = weekTime;
        string time = "s";
        // Above 60 seconds the value becomes minutes, and above 60 minutes it becomes hours; for
        // example, 5400 becomes 90 m and then 1.5 h, shown as "1.5h".
        if(timeOut > 60)
        {
            timeOut /= 60;
            time = "m";
        }
        if (timeOut > 60)
        {
            timeOut /= 60;
            time = "h";
        }

        // Both week bars share one scale: the largest of 126000 and the two totals, so neither
        // fraction exceeds 1. For example, totals of 3600 and 7200 give 0.029 and 0.057.
        float val = 126000;
        val = val < weekTime ? weekTime : val;
        val = val < lastWeekTime ? lastWeekTime : val;
        if(val <= 0)
            val = 1;
        thisWeekTime.valueFloat = weekTime /  val;
        thisWeekTime.valueText.text = timeOut.ToString("0.0")  + time;
        // Hooked to the time tab, so SwitchToTime calls ResetUI on this bar.
        switchToTime += thisWeekTime.ResetUI;
        thisWeekTime.SetUI();

        timeOut = lastWeekTime;
        time = "s";
        if(timeOut > 60)
        {
            timeOut /= 60;
            time = "m";
        }
        if (timeOut > 60)
        {
            timeOut /= 60;
            time = "h";
        }
        previousWeekTime.valueFloat = lastWeekTime / val;
        previousWeekTime.labelText.text = "Previous Week";
        previousWeekTime.valueText.text = timeOut.ToString("0.0")  + time;
        switchToTime += previousWeekTime.ResetUI;
        previousWeekTime.SetUI();

    }
    /// <summary>
    /// Returns the largest argument; with no arguments values[0] throws, and InitializeUI always
    /// passes six.
    /// </summary>
    int FindMax(params int[] values)
    {
        int max = values[0];
        for(int i = 1; i < values.Length; i++)
        {
            if(max < values[i])
                max = values[i];
        }
        return max;
    }
    /// <summary>
    /// Fills one score bar and one time bar for a game in the same color, then advances
    /// currentColor. For example, a score of 40 against a maxScore of 80 gives a score bar of 0.5.
    /// </summary>
    void SetGameScoreTime(ProgressTimeEntity score, ProgressTimeEntity time, SGameBinary game)
    {
        // --- Set the colors
        if(currentColor >= colors.Length)
            currentColor = 0;
        // --- Set the scores
        // A zero top score gives 0.
        score.valueFloat = maxScore <= 0 ? 0 : game.score / maxScore;
        score.labelText.text = game.name;
        score.valueText.text = game.score.ToString();
        score.icon.sprite = scoreIcon;
        score.icon.color = colors[currentColor];
        score.colorBar.color = colors[currentColor]; 
        switchToScore+=score.ResetUI;
        score.SetUI();

        // --- Set the times
        float weekTime = game.GetThisWeekTime();
        // The local weekTime shadows the field, so this.weekTime is the combined total. A zero
        // total gives 0 instead of dividing by zero.
        time.valueFloat = this.weekTime <= 0 ? 0 : weekTime / this.weekTime;
        string timeString = "s";
        if(weekTime > 60)
        {
            weekTime /= 60;
            timeString = "m";
        }
        if (weekTime > 60)
        {
            weekTime /= 60;
            timeString = "h";
        }
        time.labelText.text = game.name;
        time.valueText.text = weekTime.ToString("0.0") + timeString;
        time.icon.sprite = timeIcon;
        time.icon.color = colors[currentColor];
        time.colorBar.color = colors[currentColor]; 
        currentColor ++;
        switchToTime += time.ResetUI;
        time.SetUI();
    }
    /// <summary>
    /// Makes the score group visible and clickable and the time group invisible and click-through,
    /// then raises switchToScore.
    /// </summary>
    public void SwitchToScore()
    {
        cgTime.interactable = false;
        cgTime.blocksRaycasts = false;
        cgTime.alpha=0;
        cgScore.interactable = true;
        cgScore.blocksRaycasts = true;
        cgScore.alpha=1;

        // Invoking an event with no handlers throws, which is the case before InitializeUI has
        // run.
        switchToScore();
    }
    public void SwitchToTime()
    {
        cgTime.interactable = true;
        cgTime.blocksRaycasts = true;
        cgTime.alpha=1;
        cgScore.interactable = false;
        cgScore.blocksRaycasts = false;
        cgScore.alpha=0;

        switchToTime();
    }
}
