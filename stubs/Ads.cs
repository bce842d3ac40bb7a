// Stand-ins for the ad services (AdManager's interstitials, IGAWorks' CA reward, Tapjoy's CPE): no ads are served
// here, each call is only logged.
using UnityEngine;

public class AdManager {
	public static readonly AdManager ins = new AdManager();
	public void ShowInterstitial(string spot) { Debug.Log("AdManager.ShowInterstitial: " + spot); }
}

public class AD_IGAWorks {
	public static readonly AD_IGAWorks instance = new AD_IGAWorks();
	public void FirstTimeExperience(string name) { Debug.Log("AD_IGAWorks.FirstTimeExperience: " + name); }
}

public class TapjoyLib {
	public static readonly TapjoyLib instance = new TapjoyLib();
	public void NotifyPid(string id) { Debug.Log("TapjoyLib.NotifyPid: " + id); }
}
