/*
 * Holds three ad components that branch on AdNetworkControl.DefaultAdNetwork. AdService and
 * AdSource put up a bottom banner from StartApp or AdMob when they start, and AdService also loads
 * a StartApp ad. Adzone is a trigger area that preloads a StartApp ad and, on its first trigger,
 * advances a counter kept in PlayerPrefs and shows an interstitial on some entries. The StartPoint
 * flag picks which counter and which cadence apply.
 */
using UnityEngine;
using StartApp;

#region 广告脚本

public class AdService : MonoBehaviour
{
	void Start()
	{
		if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Startapp)
		{
			StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC, StartAppWrapper.BannerPosition.BOTTOM);
		}
		else if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Admob)
		{
			AdmobControl.ShowBanner();
		}
        // Runs whatever the network is, so a StartApp ad is loaded even when AdMob shows the
        // banner.
        StartAppWrapper.loadAd();
	}

}

public class AdSource : MonoBehaviour
{
	void Start()
	{
		if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Startapp)
		{
			StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC, StartAppWrapper.BannerPosition.BOTTOM);
		}
		else if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Admob)
		{
			AdmobControl.ShowBanner();
		}
	}
}

public class Adzone : MonoBehaviour
{
    public bool StartPoint;

    private bool firstStartEntry = true;
    private bool firstOtherEntry = true;

    void Start()
    {
        if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Startapp)
        {
            StartAppWrapper.loadAd();
        }
        else if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Admob)
        {
        }
    }

    /// <summary>
    /// Shows an interstitial on the default network; with StartApp the next ad is loaded right
    /// after the current one is shown.
    /// </summary>
    void ReklamiGoster()
    {
        if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Startapp)
        {
            StartAppWrapper.showAd();
            StartAppWrapper.loadAd();
        }
        else if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Admob)
        {
            AdmobControl.ShowInsterstitial();
        }
    }


    /// <summary>
    /// Both flags are cleared on the first trigger whatever StartPoint is, so each Adzone acts on
    /// one entry only for as long as it lives.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (firstStartEntry)
        {
            if (StartPoint)
            {
            if (! PlayerPrefs.HasKey ("StartAdCount")) {
					PlayerPrefs.SetInt ("StartAdCount", 0);
				}
            // The count is read before it is raised, so an ad shows at counts 1, 4 and 7, that is
            // on the 2nd, 5th and 8th entry; the count survives restarts in PlayerPrefs.
            if (PlayerPrefs.GetInt("StartAdCount") % 3 == 1)
            {
                ReklamiGoster();
            }
            PlayerPrefs.SetInt("StartAdCount", PlayerPrefs.GetInt("StartAdCount") + 1);
            }
            firstStartEntry = false;
        }
        if (firstOtherEntry)
        {
            if (! StartPoint)
            {
                if (!PlayerPrefs.HasKey("StartAdCount_2"))
                {
                    PlayerPrefs.SetInt("StartAdCount_2", 0);
                }
                // The counter goes up after the check, so ads show on entries 1, 3, 5 and so on.
                if (PlayerPrefs.GetInt("StartAdCount_2") % 2 == 0)
                {
                    ReklamiGoster();
                }    
                PlayerPrefs.SetInt("StartAdCount_2", PlayerPrefs.GetInt("StartAdCount_2") + 1);
            }
            firstOtherEntry = false; 
        }
    }
      
}

#endregion
