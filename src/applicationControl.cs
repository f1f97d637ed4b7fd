/*
 * Counts ad requests in PlayerPrefs across sessions and shows an ad once the count passes
 * maxRequests; Start restores the count and makes one request.
 */
using UnityEngine;

public class applicationControl : MonoBehaviour {
    public int maxRequests = 3;
    public static int requestsNum;
    // Use this for initialization
    public virtual void Start() {
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        Heyzap.HZVideoAd.Fetch ();
        if (PlayerPrefs.HasKey("AdRequests")) {
            requestsNum = PlayerPrefs.GetInt("AdRequests");
        }
        ShowAD();
    }

    public virtual void ShowAD() {
        requestsNum++;
        // With maxRequests 3, the fourth call shows an ad and the count restarts at 0.
        if (requestsNum > maxRequests) {
            if(Heyzap.HZVideoAd.IsAvailable())
                Heyzap.HZVideoAd.Show();
            else
                Heyzap.HZInterstitialAd.Show();
            Heyzap.HZVideoAd.Fetch ();
            requestsNum = 0;
            Debug.Log("AD");
        }
        PlayerPrefs.SetInt("AdRequests",requestsNum);
    }
}
