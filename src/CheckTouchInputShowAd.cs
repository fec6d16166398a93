/*
 * Persists across scene loads and, after 30 seconds without any touch, asks YunBuAdManager for an
 * interstitial, then restarts the idle count.
 */
using UnityEngine;

public class CheckTouchInputShowAd : MonoBehaviour
{
    private const int CHECK_SHOW_AD_TIME = 30;
    private float _curCheckTime;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        _curCheckTime = 0;
    }

    void Update()
    {
        // A touch in any frame resets the timer, so only unbroken idle time counts.
        if (Input.touchCount > 0)
        {
            _curCheckTime = 0;
        }
        _curCheckTime += Time.deltaTime;
        if (_curCheckTime >= CHECK_SHOW_AD_TIME)
        {
            YunBuAdManager.Instance.ShowInterstitial("noaction", false, null);
            _curCheckTime = 0;
        }
    }
}
