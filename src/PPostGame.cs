using System.Collections;
using UnityEngine;

public class PPostGame
	: GuiALRORIO<PPostGame>
{
	const int BEEP_DISTANCE = 50;

	[SerializeField]
	UILabel 		_postGameLabel;

	BC				_bcShowFinalScore;

    public void UpdateStats()
	{
		BCManager.Begin(ref _bcShowFinalScore, CR_ShowFinalScore(), this, "Show Final Score");
	}

	/// <summary>
	/// Counts up by 2% of the remainder each frame, so it slows near the end, and stops once less
	/// than half a hundredth remains. A beep plays each time the shown value passes another 50.
	/// </summary>
	IEnumerator CR_ShowFinalScore()
	{
		var amount = ScoreManager.I.Cnt;
		var current = 0f;
		var nextSoundCnt = (float)BEEP_DISTANCE;

		while (amount > 0.005f)
		{
			yield return new WaitForEndOfFrame();
			var add = amount * 0.02f;
			current += add;
			amount -= add;

			_postGameLabel.text = current.ToString("0.00");

			if(current > nextSoundCnt)
			{
				nextSoundCnt += BEEP_DISTANCE;
				GameManager.I.PlayScoreSound();
			}
		}

		// Sets the exact total at the end, because the stepwise count only approaches it.
		_postGameLabel.text = ScoreManager.I.Cnt.ToString("0.00");
	}

	void PlayAgain()
	{

	}
}
