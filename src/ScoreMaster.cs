/*
 * Tracks the score for the current run and shows it. Each target hit adds 10 plus a phase bonus,
 * checks the achievement thresholds, and recolours the score text once it passes the saved best.
 * When the run is lost, it saves a new high score and reports the score to the leaderboard if a
 * user is signed in. Other classes reach it through the static instance set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreMaster : MonoBehaviour
{
    public static ScoreMaster instance;
    [SerializeField] Text scoreText;
    [SerializeField] Text highScoreText;
    [SerializeField] Text losePanelScoreText;
    int currentScore;
    /// <summary>
    /// The colour the score text takes once it beats the stored high score; nothing here changes it
    /// back during the run.
    /// </summary>
    Color32 newBestColor = new Color32(241, 66, 58, 255);

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        currentScore = 0;
        scoreText.text = currentScore.ToString();
    }

    public void TargetPoints()
    {
        // This is integer division: phases 0 to 9 give a bonus of 0 and phase 25 gives 2, so a hit
        // at phase 25 adds 12 points.
        int phaseBonus = GamePlayManager.phase / 10;
        currentScore = currentScore + (10 + phaseBonus);
        ReportAchievement(currentScore);
        SetScoreText();
    }

    void SetScoreText()
    {
        scoreText.text = currentScore.ToString();
        // The saved best changes only in SetLoseScreenScores. The colour therefore switches as
        // soon as the run passes the best from earlier runs.
        if(currentScore > PlayerPrefsManager.GetHighScore())
        {
            scoreText.color = newBestColor;
        }
    }

    public void SetLoseScreenScores()
    {

        // The score is reported only when a user is signed in, and the result is ignored.
        if (Social.localUser.authenticated)
            Social.ReportScore(currentScore, "YOUR_LEADERBOARD_ID", (bool success) =>
            {
                return;
            });

        // The test is strictly greater, so a tie keeps the stored value. The lose panel shows the
        // run's score in both branches.
        if (currentScore > PlayerPrefsManager.GetHighScore())
        {
            PlayerPrefsManager.SetHighScore(currentScore);
            highScoreText.text = currentScore.ToString();
            losePanelScoreText.text = currentScore.ToString();
        }
        else
        {
            highScoreText.text = PlayerPrefsManager.GetHighScore().ToString();
            losePanelScoreText.text = currentScore.ToString();
        }
    }

    void ReportAchievement(int score)
    {
        if (Social.localUser.authenticated)
        {
            // Scores of 10, 50 and 100 are matched exactly. From 250 upward each 250-point band
            // maps to one achievement, and 1500 and above maps to the last. This runs after every
            // hit, so a band's achievement is reported again on each hit while the score stays in
            // that band.
            if (score == 10)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_1", 100.0f, (bool success) => { if (success) { } return; });
            }
            else if (score == 50)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_2", 100.0f, (bool success) => { return; });
            }
            else if (score == 100)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_3", 100.0f, (bool success) => { return; });
            }
            else if (score >= 250 && score < 500)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_4", 100.0f, (bool success) => { return; });
            }
            else if (score >= 500 && score < 750)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_5", 100.0f, (bool success) => { return; });
            }
            else if (score >= 750 && score < 1000)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_6", 100.0f, (bool success) => { return; });
            }
            else if (score >= 1000 && score < 1250)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_7", 100.0f, (bool success) => { return; });
            }
            else if (score >= 1250 && score < 1500)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_8", 100.0f, (bool success) => { return; });
            }
            else if (score >= 1500)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_9", 100.0f, (bool success) => { return; });
            }
            
        }
    }

}
