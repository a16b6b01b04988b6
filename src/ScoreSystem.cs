/*
 * Keeps the current round's score and writes it, rounded, to the HUD label every frame. At round
 * end, ScoreWorkOut reads MiniteCounter's timer and calls CalculateEndOfRoundScore to add the time
 * bonus. It then picks 1 to 3 stars from the current level's thresholds and passes the star count
 * and a grade text to the score screen.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class ScoreSystem
	: ALRORIOSingleton<ScoreSystem>
{
    public	Vector3		startingPosition;
    public	float		roundScore;
    int					addingScoreEffect;

	public float		totalScore;
	float 				timeLeft;

    public AudioClip winSound;

    public void Start()
    {
        GetStartingPosition();
    }
        
    public void GetStartingPosition(){
        startingPosition = transform.position;
    }

    public void ResetScore()
    {
        roundScore = 0;
    }

	public void Update()
    {
        PHud.I.HudScoreLabel.text = Mathf.RoundToInt( roundScore).ToString();
    }

	public void AddScore(int amount)
    {
        roundScore += amount;
    }

    public void ScoreWorkOut(out int starsCnt)
    {
        timeLeft = MiniteCounter.I.timer;
        CalculateEndOfRoundScore (timeLeft);

        // A level with no thresholds set uses 5 and 3. With 4 s left, 4 > 5 fails and 4 >= 3
        // holds, giving 2 stars. The three-star test is strict; the two-star test is inclusive.
        if (timeLeft > (P_Levels.I.CurrentLevelGui.Star3Time > 0 ? P_Levels.I.CurrentLevelGui.Star3Time : 5))
        {
            starsCnt = 3;
            P_ScoreScreen.I.gradeText.text = "Expert";
            P_ScoreScreen.I.gradeText.color = Color.white;
        }
        else if (timeLeft >= (P_Levels.I.CurrentLevelGui.Star2Time > 0 ? P_Levels.I.CurrentLevelGui.Star2Time : 3))
        {
            starsCnt = 2;
            P_ScoreScreen.I.gradeText.text = "Amatuer";
            P_ScoreScreen.I.gradeText.color = Color.cyan;
        }
        else
        {
            starsCnt = 1;
            P_ScoreScreen.I.gradeText.text = "Learner!";
            P_ScoreScreen.I.gradeText.color = Color.green;
        }

        P_ScoreScreen.I.UpdateGUI(starsCnt);
    }

    public void CalculateEndOfRoundScore(float amount)
    {
		// Each second left adds 5 points; for example, 200 points with 6.2 s left gives 231.
		roundScore += amount * 5;
		roundScore = Mathf.RoundToInt(roundScore);

        // The key uses the level GUI object's string form. The stored best is replaced only when
        // the key exists and the new score is higher.
        if (PlayerPrefs.HasKey("LevelGui " + P_Levels.I.CurrentLevelGui))
        {

            int savedScore = PlayerPrefs.GetInt("LevelGui " + P_Levels.I.CurrentLevelGui);

            //If the curent score is higher that the saved score replace the old score
            if (savedScore < roundScore)
            {
                PlayerPrefs.SetInt("LevelGui " + P_Levels.I.CurrentLevelGui, (int)roundScore);
            }
        }
    }
}
