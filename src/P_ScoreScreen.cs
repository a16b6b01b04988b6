using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class P_ScoreScreen : GuiALRORIO<P_ScoreScreen>
{
	public UILabel scoreLabel;	
	public UILabel gradeText;
	public AudioClip scoreSound;
	public float targetScore;
	[SerializeField]
	private UISprite star1, star2, star3;

	/// <summary>
	/// starsCnt 0 to 3 sets how many stars are lit; other values leave the sprites as they were.
	/// </summary>
	public void UpdateGUI(int starsCnt)
	{
		if(scoreLabel == null)
		{
			Debug.LogError("We do not have the score label attached this is why you are getting the error. Please attach the score label");
			scoreLabel = GameObject.Find("MainMenu/Camera/P_ScoreScreen/Centre/Text/ScoreTitle/Score").GetComponent<UILabel>();
		}

		// The coroutine runs at once up to its first yield, and with a round score of 0.5 or less
		// it writes scoreLabel then, so the lookup above comes first.
		StartCoroutine( CR_ShowFinalScore() );

		switch(starsCnt)
		{
			case 0:
				star1.spriteName = LevelGui.STAR_OFF;
				star2.spriteName = LevelGui.STAR_OFF;
				star3.spriteName = LevelGui.STAR_OFF;
			break;
			case 1:
				star1.spriteName = LevelGui.STAR_ON;
				star2.spriteName = LevelGui.STAR_OFF;
				star3.spriteName = LevelGui.STAR_OFF;
			break;
			case 2:
				star1.spriteName = LevelGui.STAR_ON;
				star2.spriteName = LevelGui.STAR_ON;
				star3.spriteName = LevelGui.STAR_OFF;
			break;
			case 3:
				star1.spriteName = LevelGui.STAR_ON;
				star2.spriteName = LevelGui.STAR_ON;
				star3.spriteName = LevelGui.STAR_ON;
			break;
		}
	}

	private IEnumerator CR_ShowFinalScore( )
    {
        // The round's score is kept, since P_Levels.OnLevelComplete resets it while this counts.
        float total = ScoreSystem.I.roundScore;
        float amount = total;
        float current = 0;
        
        while(amount > 0.5f)
        {
            yield return new WaitForEndOfFrame();
            // Each frame adds 2% of what remains. From 100 the label reads 002, 004, 006, and the
            // loop ends after about 263 frames.
            float add = amount * 0.02f;
            current += add;
            amount -= add;

            var scoreLabelNewText = current.ToString("000");

            if(scoreLabelNewText != scoreLabel.text) // Avoid setting the score every frame.
            {                
                scoreLabel.text = scoreLabelNewText;
            }
        }
        
        // The loop stops with up to 0.5 uncounted, so the exact score is written last.
        scoreLabel.text = total.ToString("000");
    }

	public void Restart()
	{
	}
	
	public void FaceBook()
	{
	}

	public void Continue(){
		GuiManager.I.FadeOutAll();
		GuiManager.I.FadeInAShitTone( P_LoadingScreen.PT );
		// Wait runs on the loading screen's own component.
		P_LoadingScreen.I.StartCoroutine( P_LoadingScreen.I.Wait() );
	}

	public void Bratalin()
	{
	}
}
