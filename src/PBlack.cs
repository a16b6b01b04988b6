/*
 * A GUI page singleton that holds only a black sprite set in the inspector.
 */
using UnityEngine;

public class PBlack
	: GuiALRORIO<PBlack> 
{
	[SerializeField]
	public UISprite BlackSprite;
}
