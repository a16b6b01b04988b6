using UnityEngine;

/// <summary>
/// What this page does:
/// Displayed on the InGame Scene page which represents the page that is shown DURING actual gameplay
/// Contains the score, damages, timer and this-park labels.
/// </summary>
public class PHud
	: GuiALRORIO<PHud>
{
	[SerializeField]
	UILabel 		_scoreLabel;

	[SerializeField]
	UILabel 		_damagesLabel;

	[SerializeField]
	UILabel 		_timerLabel;

	[SerializeField]
	UILabel			_thisParkLabel;

	[SerializeField]
	UISprite		_healthBar;

	/// <summary>
	/// The HUD's score label; ScoreSystem writes the round score into it every frame.
	/// </summary>
	public UILabel HudScoreLabel { get { return _scoreLabel; } }

	/// <summary>
	/// Handlers are added on Start and are never removed.
	/// </summary>
	void Start()
	{
		ScoreManager.I.OnDamagesChange += UpdateDamagesLabel;
		ScoreManager.I.OnScoreChange += UpdateScoreLabel;
		GameManager.I.OnTimeIncrease += UpdateTimeLabel;
	}

	void UpdateDamagesLabel(float before, float added)
	{
		_damagesLabel.text = "$" + ScoreManager.I.Damages.ToString("0.00");
		// The this-park value is 1000 minus damages and shows 0.00 once damages reach 1000. For
		// example, 250 damages shows 750.00.
		_thisParkLabel.text = (1000 - ScoreManager.I.Damages) > 0 ? (1000 - ScoreManager.I.Damages).ToString("0.00") : 0.ToString("0.00");
	}

	void UpdateScoreLabel(float before, float added)
	{
		_scoreLabel.text = ScoreManager.I.Cnt.ToString("0.00");
	}
	
	void UpdateTimeLabel(float before, float added)
	{
	}

	/// <summary>
	/// The health bar shows the player's health out of 100.
	/// </summary>
	public void UpdateHealthBar()
	{
		_healthBar.fillAmount = Player_Health.I.MPlayerHealth / 100;
	}
}
