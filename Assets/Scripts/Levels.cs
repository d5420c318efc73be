/*
 * Shows the end-of-stage results screen. Start reads the run's score, level and mode from
 * PlayerPrefs and decides whether the stage was cleared; on a clear it advances the level and its
 * target. It then unlocks boosters, reports the high score and achievements, and fills in the
 * result texts. FixedUpdate counts the shown score up from zero, and the buttons write progress
 * back before loading a scene. The mode number in LastLoadedLevel (1–6, mapped to scenes in
 * ResumeButton) picks both the target formula and the level at which bombs unlock.
 */
using UnityEngine;
using UnityEngine.UI;

public class Levels : MonoBehaviour
{
    public Text coinsText, stageText, scoreText, highScoreText, targetText;
    public GameObject resumeBtn;
    int shieldLevel = 2;
    /// <summary>
    /// Any level divisible by this is a bonus stage, which counts as cleared whatever the score.
    /// </summary>
    int bonusLevelInterval = 4;
    int incFactor = 20;
    int level, score;
    bool clear;
    int bombLevel;
    int totalBottles;
    int highScore;
    int target;
    int lastLoaded, adShownInThisLevel;
    public AudioClip buttonSound;
    float tempScore = 0;
    bool scoreLerped = false;
    float scoreLerpTime = 3.0f;


    void Start()
    {

        totalBottles = PlayerPrefs.GetInt("TotalBottles");
        score = PlayerPrefs.GetInt("Score", 0);
        level = PlayerPrefs.GetInt("Level", 1);
        lastLoaded = PlayerPrefs.GetInt("LastLoadedLevel");
        // The flag is reset for each results screen, so the failure branch below skips its ad only
        // if the every-fifth-level ad already ran here.
        adShownInThisLevel = 0;
        PlayerPrefs.SetInt("AdShownInThisLevel", adShownInThisLevel);


        // Level 1 always targets 50. Later levels use level * (50 + level * incFactor * m), with m
        // = 1, 2.5 or 3 by mode; level 2 gives 180, 300 and 340.
        if (level == 1)
        {
            target = 50;
            bombLevel = (lastLoaded == 1 || lastLoaded == 4) ? 4 : (lastLoaded == 2 || lastLoaded == 5) ? 3 : 2;
        }
        else
        {
            if (lastLoaded == 1 || lastLoaded == 4)
            {
                target = level * (50 + (level * 1 * incFactor));
                bombLevel = 4;
            }
            if (lastLoaded == 2 || lastLoaded == 5)
            {
                target = (int)(level * (50 + (level * 1 * incFactor) * 2.5f));
                bombLevel = 3;
            }
            if (lastLoaded == 3 || lastLoaded == 6)
            {
                target = level * (50 + (level * 1 * incFactor) * 3);
                bombLevel = 2;
            }
        }
        // After a clear the level is advanced and the target recomputed for it, so from here on
        // level is the next stage to play.
        if (score >= target || level % bonusLevelInterval == 0)
        {
            clear = true;
            PlayerPrefs.SetInt("LevelEndScore", score);
            highScore = PlayerPrefs.GetInt("HighScore");
            if (score > highScore)
            {
                PlayerPrefs.SetInt("HighScore", score);
                GameCenterDetails.SubmitScore(score, GameCenterDetails.leaderBoardId);
            }
            level = level + 1;
            if (lastLoaded == 1 || lastLoaded == 4)
            {
                target = level * (50 + (level * 1 * incFactor));
            }
            if (lastLoaded == 2 || lastLoaded == 5)
            {
                target = (int)(level * (50 + (level * 1 * incFactor) * 2.5f));
            }
            if (lastLoaded == 3 || lastLoaded == 6)
            {
                target = level * (50 + (level * 1 * incFactor) * 3);
            }
        }

        // These checks see the advanced level after a clear; clearing stage 1 turns the shield on
        // for stage 2.
        if (level >= shieldLevel)
        {
            PlayerPrefs.SetInt("isShield", 1);
        }
        if (level >= bombLevel)
        {
            PlayerPrefs.SetInt("isBomb", 1);
        }
        if (level % bonusLevelInterval == 0)
        {
            PlayerPrefs.SetInt("isBonus", 1);
        }



        highScore = PlayerPrefs.GetInt("HighScore");

        if (level > 0 && level % (bonusLevelInterval+1) == 0)
        {
            if (PlayerPrefs.GetInt("AdShownInThisLevel") != 1)
            {
                AdsManager.ShowInterstitialAd();
                adShownInThisLevel = 1;
                PlayerPrefs.SetInt("AdShownInThisLevel", adShownInThisLevel);
            }
        }


        // The bands don't overlap, so at most one achievement is reported, matching the current
        // score.
        if (score >= 500 && score < 1500)
        {
            GameCenterDetails.AchievementCompleted(GameCenterDetails.BS_BEGINNER);
        }
        if (score >= 1500 && score < 4000)
            GameCenterDetails.AchievementCompleted(GameCenterDetails.BS_INTERMEDIATE);
        if (score >= 4000 && score < 10000)
            GameCenterDetails.AchievementCompleted(GameCenterDetails.BS_EXPERT);
        if (score >= 10000 && score < 25000)
            GameCenterDetails.AchievementCompleted(GameCenterDetails.BS_MASTER);
        if (score >= 25000)
            GameCenterDetails.AchievementCompleted(GameCenterDetails.BS_KING);


        coinsText.text = "" + PlayerPrefs.GetInt("TotalBottles");

        if (clear == true)
        {
            // level was already incremented, so the cleared stage is level - 1.
            stageText.text = "Stage " + (level - 1) + " Cleared..!";
            scoreText.text = "Your Score : " + score;
            highScoreText.text = "High Score : " + PlayerPrefs.GetInt("HighScore");
            if (level > 0 && level % (bonusLevelInterval) == 0)
            {
                targetText.text = "Bonus Stage";
            }
            else
            {
                targetText.text = "Next Target : " + target;
            }
        }
        else
        {
            stageText.text = "Stage " + level + " Failed..!";
            scoreText.text = "Your Score : " + score;
            highScoreText.gameObject.SetActive(false);
            targetText.gameObject.SetActive(false);
            resumeBtn.SetActive(false);
            if (PlayerPrefs.GetInt("AdShownInThisLevel") != 1)
            {
                AdsManager.ShowInterstitialAd();
                adShownInThisLevel = 1;
                PlayerPrefs.SetInt("AdShownInThisLevel", adShownInThisLevel);
            }
        }

    }

    void FixedUpdate()
    {
        if (!scoreLerped)
        {
            // Each fixed step adds score * fixedDeltaTime / scoreLerpTime, so the count takes
            // about scoreLerpTime seconds. Score 300 with a 0.02 s step adds 2 per step over 150
            // steps, and a score of 0 finishes on the first step.
            tempScore = tempScore + score / (scoreLerpTime / Time.fixedDeltaTime);
            if ((int)tempScore < score)
            {
                scoreText.text = "Your Score : " + (int)tempScore;
            }
            else
            {
                scoreText.text = "Your Score : " + score;
                scoreLerped = true;
            }
        }

    }

    public void ResumeButton()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);

        // Saves the level (advanced if cleared) and its target, then loads the scene for the mode
        // number.
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("Target", target);

        if (lastLoaded == 1)
        {
            Application.LoadLevel("ClassicEasy");
        }
        if (lastLoaded == 2)
        {
            Application.LoadLevel("ClassicMedium");
        }
        if (lastLoaded == 3)
        {
            Application.LoadLevel("ClassicHard");
        }
        if (lastLoaded == 4)
        {
            Application.LoadLevel("WindEasy");
        }
        if (lastLoaded == 5)
        {
            Application.LoadLevel("WindMedium");
        }
        if (lastLoaded == 6)
        {
            Application.LoadLevel("WindHard");
        }
    }

    public void NewGameButton()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);

        // highScore was re-read after any update in Start, so this writes the current best back.
        PlayerPrefs.SetInt("TotalBottles", totalBottles);
        PlayerPrefs.SetInt("HighScore", highScore);
        Application.LoadLevel("Startup");
    }

    public void MoreGamesButton()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        AdsManager.ShowInterstitialAd();
    }

    public void ExitButton()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);

        // Keeps the stored level rather than the advanced one, so exiting does not carry a clear
        // into the saved progress.
        int lvl = PlayerPrefs.GetInt("Level", 1);
        PlayerPrefs.SetInt("TotalBottles", totalBottles);
        PlayerPrefs.SetInt("Level", lvl);
        PlayerPrefs.SetInt("LevelEndScore", score);
        PlayerPrefs.SetInt("HighScore", highScore);
        PlayerPrefs.SetInt("Target", target);
        Application.LoadLevel("Startup");
    }
}
