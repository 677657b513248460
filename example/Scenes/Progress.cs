using UnityEngine;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// The progress report: ProgressReportUI copies the score bar template once per game and fills
        /// the six time bars and the two week bars. The tabs switch between the score and time groups;
        /// Escape (read by ProgressReportUI) goes home.
        /// </summary>
        public static void Progress()
        {
            Camera cam = Camera();
            Transform ui = Canvas("ProgressCanvas").transform;
            ProgressReportUI report = Go("ProgressReport").Add<ProgressReportUI>();
            report.cam = cam;
            report.timeBarOffset = 100;
            report.scoreIcon = Sprite("score_icon");
            report.timeIcon = Sprite("time_icon");
            report.colors = new[] { Color.red, Color.green, Color.blue, new Color(1f, 0.6f, 0f), new Color(0.6f, 0f, 1f), new Color(0f, 0.8f, 0.8f) };

            Button("ScoreTab", ui, report.SwitchToScore, new Vector2(-200, 460));
            Button("TimeTab", ui, report.SwitchToTime, new Vector2(200, 460));

            GameObject scores = Ui("Scores", ui);
            report.cgScore = scores.Add<CanvasGroup>();
            report.scoreTemplate = Bar("ScoreBar", scores.transform, 0);

            GameObject times = Ui("Times", ui);
            report.cgTime = times.Add<CanvasGroup>();
            report.cgTime.alpha = 0;
            report.cgTime.interactable = false;
            report.cgTime.blocksRaycasts = false;
            report.timebars = new ProgressTimeEntity[6];
            for (int i = 0; i < 6; i++)
                report.timebars[i] = Bar("TimeBar" + (i + 1), times.transform, 300 - 100 * i);
            report.thisWeekTime = Bar("ThisWeek", times.transform, -360);
            report.thisWeekTime.labelText.text = "This Week";
            report.previousWeekTime = Bar("PreviousWeek", times.transform, -440);
        }

        /// <summary>A bar of the report: label, value, icon and the coloured bar it fills.</summary>
        static ProgressTimeEntity Bar(string name, Transform parent, float y)
        {
            GameObject go = Ui(name, parent, new Vector2(0, y));
            ProgressTimeEntity bar = go.Add<ProgressTimeEntity>();
            bar.labelText = Label("Label", go.transform, "", new Vector2(-500, 0));
            bar.icon = Image("Icon", go.transform, null, new Vector2(-400, 0));
            bar.colorBar = Image("Bar", go.transform, null, new Vector2(0, 0));
            bar.valueText = Label("Value", go.transform, "", new Vector2(500, 0));
            return bar;
        }
    }
}
