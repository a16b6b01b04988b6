using UnityEngine;
using System;
//This Class is attatched to every level button. It calls the events on single and double clicks

public class LevelButtonMessage : MonoBehaviour {

	/// <summary>
	/// Both actions are invoked without a null check, so a handler must be attached before the
	/// button receives any click.
	/// </summary>
	public	Action OnLevelSingleClick;
	public 	Action OnLevelDoubleClick;

	void OnDoubleClick()
	{
		OnLevelDoubleClick();
	}

	void OnClick()
	{
		OnLevelSingleClick();
	}
}
