// Stand-in for the ad service: there is no ad network here, so an interstitial is logged and counted.
public class AdmobControl {
	public static AdmobControl instance = new AdmobControl();
	public int interstitials;

	public void showInterstitial() {
		interstitials++;
		UnityEngine.Debug.Log("interstitial ad shown");
	}
}
