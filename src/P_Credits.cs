/*
 * Credits panel whose private Back asks GuiManager to return to the last pushed panel group.
 */
using UnityEngine;

public class P_Credits : GuiALRORIO<P_Credits> {

	private void Back(){

		GuiManager.I.GoBack();
	}

}
