using UnityEngine;

public class Analytics : ALRORIOSingleton<Analytics> {

	#region CompleteExample

	/// <summary>
	/// GameManager.OnPark calls this when the car parks, so the Analytics singleton must exist in
	/// the scene.
	/// </summary>
	public void LevelCompleted(){
	}

	/// <summary>
	/// Call when the player fails the level 
	/// </summary>
	public void LevelFailed(){
	}

	#region Future Analytics 

	/// <summary>
	/// Call when a player clicks on an advert
	/// </summary>
	public void ClickedAdvert() {

	}
	/// <summary>
	/// Player purchased in apptransaction
	/// </summary>
	public void Purchased() {
		}
	#endregion

	#endregion
}
