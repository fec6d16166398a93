/*
 * Drives an about panel: on start it shows PlayerData.VersionName in textVersion, and its click
 * handlers open a link, pass fixed contact values to LorroFenAdManager for QQ, email and phone, or
 * hide the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class AboutAsPanel : MonoBehaviour {

    public Text textVersion;

    public Button _lorroFenButton;
    public Button _qqButton;
    public Button _emailButton;
    public Button _phoneButton;
    public Button _backButton;
    public Button _btnAboutUs;
    public GameObject _fiveStarWind;

	// Use this for initialization
	void Start () {
        textVersion.text = PlayerData.VersionName;
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void OnClick_lorroFenButton() {
		//跳转公众号
		Application.OpenURL("http://jump.example/WeChat/?k=WECHAT_KEY_PLACEHOLDER&i=APP_ID_PLACEHOLDER");
    }

    public void OnClick_qqButtonn() {
        LorroFenAdManager.Instance.SkipQQ("10000000");
    }

    public void OnClick_emailButton() {
        LorroFenAdManager.Instance.OpenEmail();
    }

    public void OnClick_phoneButton() {
        LorroFenAdManager.Instance.CallPhone("000000000000");
    }

    /// <summary>
    /// Hides the panel by deactivating its GameObject; Start does not run again when it is shown
    /// later, so the version text is set only once.
    /// </summary>
    public void OnClick_backButton() {
        gameObject.SetActive(false);
    }
}
