/*
 * Runs the main menu. Awake creates the Guide key as 0 on first launch, and Start shows an
 * interstitial, sets Chinese while Guide is 0 and shows the about button only when the kefu switch
 * allows it. Escape opens the exit dialog, StartLevel loads scene 5, and ExitGame and Update share
 * a five-second timer that decides which exit dialog is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMenu : MonoBehaviour
{
    
    const float IntervalTime = 5f;
    public Button _btnAboutUs;
    public Button _btnExit;
    public GameObject _aboutUsPanel;

    float _intertalTime = 0f;
    bool _canCount = false;


    void Awake()
    {
        if (PlayerPrefs.HasKey("Guide"))
        { 
        
        }
        else {
            PlayerPrefs.SetInt("Guide", 0);
            PlayerPrefs.Save();
        }
        
    }
    void Start()
    {
        CheckToShowAboutUs();//显示关于我们按钮
        LorroFenAdManager.Instance.ShowInterstitial("main");
        if (PlayerPrefs.GetInt("Guide") == 0)
        {
            I2.Loc.LocalizationManager.CurrentLanguage = "Chinese";
        }
        if (PlayerPrefs.GetInt("Guide") == 1)
        {
        }
    }

    // 开始关卡
    public void StartLevel()
    {
        Time.timeScale = 1f;
        Application.LoadLevel(5);

		GameObject.Find("Camera").GetComponent<AudioSource>().Play();
    }

    public void ExitGame()
    {
         Application.Quit();
        // 退出打开计时器
        // 时间为0  表示第一次打开退出界面
        if(_intertalTime == 0) {
            _canCount = true;
            LorroFenAdManager.Instance.ShowExit(false);
        }
        else if(_intertalTime < IntervalTime) {// 时间不为零，且在计数器内，显示二次退出。
            LorroFenAdManager.Instance.ShowExit(true);
            _canCount = false;
            _intertalTime = 0;
        }
    }
    void Update()
    {
        // Counts the time since the first exit request; after IntervalTime the next one is a first again.
        if (_canCount) {
            _intertalTime += Time.deltaTime;
            if (_intertalTime >= IntervalTime) {
                _canCount = false;
                _intertalTime = 0;
            }
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // 屏幕手机显示弹窗
            LorroFenAdManager.Instance.ShowExit();
        }
    }
    public void ExitGames()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            LorroFenAdManager.Instance.ShowExit();
        }
    }


    // 关于我们按钮显示隐藏
    private void CheckToShowAboutUs()
    {
        if (LorroFenAdManager.Instance.CanShowSwich("kefu"))//判断当前数值（服务器设置数据）
        {
            _btnAboutUs.gameObject.SetActive(true);
        }
        else
        {
            _btnAboutUs.gameObject.SetActive(false);
        }
    }

    public void OnClick_btnAboutUs()
    {
        _aboutUsPanel.SetActive(true);
    }
    
}
