using UnityEngine;


public class CallAds : MonoBehaviour {
	
	public void Awake(){
#if UNITY_ANDROID
		ChartboostAndroid.init("YOUR_CHARTBOOST_APP_ID","YOUR_CHARTBOOST_APP_SIGNATURE",true);
#endif
	}

	public void DisplayInter() {
		#if UNITY_ANDROID
		ChartboostAndroid.showInterstitial( CBLocation.Default );
		#endif
	}

	public void RequestInter() {
		#if UNITY_ANDROID
		ChartboostAndroid.cacheInterstitial( CBLocation.Default );
		#endif
	}
}
