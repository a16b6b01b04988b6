/*
 * Shows one-line hints on a panel. While ShowHints is on, a timer waits 3 to 9 seconds and then
 * shows a random general hint, and collision or parking events can show hints from their own
 * lists. Each hint stops the pending timer, sets the label, fades the panel in for 3 seconds and
 * then out, and ShowHintGeneralAfterTime is passed to BCManager.Begin alongside it. Only one hint
 * runs at a time, so requests made while one is showing are dropped. Turning ShowHints off stops
 * the timer.
 */
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// What this page does:
/// Called when the player wishes to see hints, shows hints at random intervals and when the player clicks the hint button
/// </summary>
public class PHints 
	: GuiALRORIO<PHints>
{
	/// <summary>
	/// Placeholder in hint texts that GetHint replaces with a random name from _names.
	/// </summary>
	const 	string 	NAME_STRING = "#N#";

	bool 	_showHints;

	BC 		_bcShowAllHintAfterTime;
	BCAdvanced _bcShowHint;

	[SerializeField]
	UILabel _hintLabel;

	readonly string[] _hintsCollision =
	{
		"Whoops.", "I shouldn’t have hit that.", "Tis but a scratch!", "I don’t like #N# anyway.", "#N# totally deserved it.",
		"They drove into me!", "Who drives those anyway!?", "That’s gunna cost me.", "Oh thank god, it's only #N#'s car!",
		"I refuse to pay for what just happened.", "It's not even noticable.", "I very much need sleep.", "I think I might puke.",
		"Boop.", "I think I just ran over #N#'s cat."
	};

	readonly string[] _hintsGeneral =
	{
		"I probably shouldn’t hit into things.", "I should avoid stuff.", "Don’t hit that… Please don’t hit that.", "I'm almost sober...", "#N# thinks I'm drunk. Pffft.", 
		"Am I almost sober?", "I think I'm almost sober...", "Is that a tree or a person?", "There is a bush over there...", 
		"Gamesite.example is a good website.", 
		"I wonder if #N# would mind if I hit into his car.", "If there has ever been a time to not drink, it's now.", "Burping is funny.", "Don't drink and drive!",
		"#N# was right, I shouldn't be driving.", "Why did everyone buy the exact same van?", "Best not go on the main road."
	};

	readonly string[] _hintsParked =
	{
		"Aww yeah!", "Boom!", "I… can’t believe I actually did that!", "Go me!", "Yay!",
		"#N# was wrong, I can drive!", "#N#, I told you I could!",
	};

	readonly string[] _names =
	{
		"Nick", "John", "Domm", "Harry" , "Ana", "Jerry", "Carol", "Dave", "Bob", "Eric",
		"Gabby", "Hannah", "David"
	};

	public bool ShowHints
	{
		get { return _showHints; }
		set
		{
			_showHints = value;

			if(_showHints)
				ShowHintGeneralAfterTime();
			else
			{
				if(BCManager.BcIsRunning(_bcShowAllHintAfterTime))
					_bcShowAllHintAfterTime.Stop();
			}
		}
	}

	void ShowHintGeneralAfterTime()
	{
		// Integer Random.Range excludes its upper bound, so the wait is 3 to 9 whole seconds.
		BCManager.Begin(ref _bcShowAllHintAfterTime, CR_ShowGeneralHintAfterWhile(Random.Range(3, 10)), this, "Show Hint");
	}

	void ShowHintGeneral()
	{
		ShowHint(_hintsGeneral);
	}

	public void ShowHintCollision()
	{
		ShowHint(_hintsCollision);
	}

	public void ShowHintParked()
	{
		ShowHint(_hintsParked);
	}

	void ShowHint(string[] hintList)
	{
		// Drops the request when hints are off or a hint is already on screen, so hints never
		// overlap.
		if(!ShowHints || BCManager.BcIsRunning(_bcShowHint)) 
			return;

		// Stops the pending general-hint timer so it cannot fire while this hint is shown.
		if(BCManager.BcIsRunning(_bcShowAllHintAfterTime))
			_bcShowAllHintAfterTime.Stop();

		BCManager.Begin(ref _bcShowHint, CR_ShowHint(GetHint(hintList)), this, ShowHintGeneralAfterTime, null, "Show Hint");
	}

	IEnumerator CR_ShowGeneralHintAfterWhile(int range)
	{
		yield return new WaitForSeconds(range);
		ShowHintGeneral();
	}

	IEnumerator CR_ShowHint(string hintText)
	{
		_hintLabel.text = hintText;
		PT.FadePanelIn(PanelTween.TRANSITION_SPEED);
		yield return new WaitForSeconds(3);
		PT.FadePanelOut(PanelTween.TRANSITION_SPEED);
		yield return new WaitForSeconds(1);
	}

	string GetHint(string[] hints)
	{
		return hints[Random.Range(0, hints.Length)].Replace(NAME_STRING, _names[Random.Range(0, _names.Length)]);
	}
}
