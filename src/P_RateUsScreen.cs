using UnityEngine;

public class P_RateUsScreen : GuiALRORIO<P_RateUsScreen>
{


	/// <summary>
	/// 0 means the player has not rated and 1 means they have. The value is stored as an int under
	/// "RatedBefore".
	/// </summary>
	public int hasBeenRated = 0;
	
	void Start ()
	{
		//Examine if the player has rated the app (for some reason, I cannot use a public bool type to compare and asign values later
		//To fix this, I have to convert this feature into an integer value that has a 0 or 1 value.
		if (PlayerPrefs.HasKey("RatedBefore"))
		{
			hasBeenRated = PlayerPrefs.GetInt ("RatedBefore");
		}
	}

	private void YesToRateApp()
	{
		// Restores the time scale in case the prompt appeared while the game was paused, as
		// NoToRateApp does.
		Time.timeScale = 1;
		hasBeenRated = 1;
		PlayerPrefs.SetInt("RatedBefore", hasBeenRated); 
		string url = "https://play.google.com/store/apps/details?id=com.zalrovio.TankAssault3D";
		Application.OpenURL(url);

		GuiManager.I.FadeOutAll();
		GuiManager.I.FadeInAShitTone(PHud.PT);
		GameManager.I.CarControl.readUserInput = true;
	}

	private void NoToRateApp()
	{
		// Restores the time scale in case the prompt appeared while the game was paused. Declining
		// does not save anything, so the prompt can appear again.
		Time.timeScale = 1;
		GuiManager.I.FadeOutAll();
		GuiManager.I.FadeInAShitTone(PHud.PT);
		GameManager.I.CarControl.readUserInput= true;
	}
}
