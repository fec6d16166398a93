/*
 * Runs one level. Awake resets time scale, run time and crash count, records the level in
 * PlayedLevel, activates the car chosen in CarMananger, points the gas control and three cameras
 * at it, and moves it and the Cube finish marker to the level's start and finish points. Update
 * times the run and turns the crash count into the life slider, ending the run at TempCrash.
 * GameWin and GameOver each act once through their flags, slow time and open a result panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CarToPoint : MonoBehaviour {

    public GameObject[] Car;
    public GameObject Cube;
    
    public int TotalLevelCount;
    public int ToLevel;
    /// <summary>
    /// Number of collisions the car survives; carLife shows how many are left.
    /// </summary>
    public int TempCrash = 20;

    GameObject LevelStartPoint;
    GameObject LevelFinishPoint;
    public GameObject panelFailed;
    public GameObject panelSucess;
    public Button resurgeneButton;

    public Slider carLife;

    [Header("Level Finish Panels")]
    public GameObject PanelBack;

    /// <summary>
    /// Both flags start true and are cleared when the run ends, which stops the timer, the Escape
    /// pause and repeated GameWin or GameOver calls.
    /// </summary>
    bool flagGameWin = true;    // 游戏胜利标记
    bool flagGameOver = true;   // 游戏失败标记

    void Awake()
    {
        panelSucess.SetActive(false);
        panelFailed.SetActive(false);
        // Time scale is global and outlives scene loads, so the 0.01 or 0.05 left by pause or a
        // result panel is undone here.
        Time.timeScale = 1;
        GameManager.instance.runTime = 0;
        PlayerPrefs.SetInt("tempCrash", 0);
        ShowResurgeneButton();

        if (!PlayerPrefs.HasKey("ToLevel"))
        {
            PlayerPrefs.SetInt("ToLevel", 1);
        }
        else
        {
            ToLevel = PlayerPrefs.GetInt("ToLevel");
            if (!PlayerPrefs.HasKey("PlayedLevel"))
            {
                Debug.Log("Yeni Oluşturuldu");
                PlayerPrefs.SetString("PlayedLevel", ToLevel.ToString() + ",");
            }
            else
            {
                // Whole entries of the comma-ended list are compared, so "10," does not count as level 1.
                if (("," + PlayerPrefs.GetString("PlayedLevel")).IndexOf("," + ToLevel + ",") < 0)
                {
                    Debug.Log("Ustune eklendi: " + PlayerPrefs.GetString("PlayedLevel"));
                    PlayerPrefs.SetString("PlayedLevel", PlayerPrefs.GetString("PlayedLevel") + ToLevel.ToString() + ",");
                }
            }
            // Objects are found by a path built from the level number, so level 4 needs
            // LevelPoints/Level_4 with both StartPoint and FinishPoint.
            LevelStartPoint = GameObject.Find("LevelPoints/Level_" + ToLevel + "/StartPoint");
            Car[CarMananger.Instance.index].SetActive(true);
            GameObject.Find("ControlUI/Control_Gas").GetComponent<StopCheck>().target = Car[CarMananger.Instance.index].transform;
            // The car needs at least two children: the first is the target of the first and third
            // cameras, the second that of the second camera.
            Camera.main.GetComponent<CamSmoothFollow>().target = Car[CarMananger.Instance.index].transform.GetChild(0);
            Camera.main.GetComponent<CamSmoothFollow_2>().target = Car[CarMananger.Instance.index].transform.GetChild(1);
            Camera.main.GetComponent<CamSmoothFollow_3>().target = Car[CarMananger.Instance.index].transform.GetChild(0);


            Car[CarMananger.Instance.index].transform.position = LevelStartPoint.transform.position;
            Car[CarMananger.Instance.index].transform.rotation = LevelStartPoint.transform.rotation;
            LevelFinishPoint = GameObject.Find("LevelPoints/Level_" + ToLevel + "/FinishPoint");


            Cube.transform.position = LevelFinishPoint.transform.position;
            Cube.transform.rotation = LevelFinishPoint.transform.rotation;
        }
    }

    void Start()
    {
        
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && flagGameWin && flagGameOver)
        {
            // 打开或关闭暂停面板
            if (!PanelBack.activeSelf)
            {
                Pause();
            }
            else
            {
                Continue();
            }
        }
        if (flagGameWin && flagGameOver)
        {
            // Time.deltaTime is scaled, so while paused at 0.01 the run time still grows at one
            // hundredth of real speed.
            GameManager.instance.runTime += Time.deltaTime;
        }
        // Example: after 5 collisions the slider shows 15 of 20, and the run ends on the frame the
        // count equals TempCrash.
        carLife.value = TempCrash - PlayerPrefs.GetInt("tempCrash");
        if (PlayerPrefs.GetInt("tempCrash") == TempCrash && flagGameWin)
        {
            GameOver();
        }
    }

    public void Pause()
    {
        PanelBack.SetActive(true);
        Time.timeScale = 0.01f;
       LorroFenAdManager.Instance.ShowInterstitial("pause");
    }
    public void GameWin()
    {
        if(!flagGameWin)
        {
            return;
        }
        Time.timeScale = 0.05f;
        panelSucess.SetActive(true);
       LorroFenAdManager.Instance.ShowInterstitial("end");
        flagGameWin = false;

        //当前闯入的关卡  和  当前存储关卡的pp  对比，如果pp小。进行覆盖

        int curLevel = GameManager.instance.curLevel;
        int record = GameManager.instance.GetLevelRecord(curLevel);
        // When reached from FinishPoint, LevelCount was already set there before this call; here
        // it is only raised to curLevel when lower.
        int nextLevel = PlayerPrefs.HasKey("LevelCount") ? PlayerPrefs.GetInt("LevelCount") : 1;

        if (curLevel > nextLevel)
        {
            PlayerPrefs.SetInt("LevelCount", curLevel);
        }


        //如果玩家此关的记录为0，则说明不存在
        if (record == 0 || GameManager.instance.runTime < record)
        {
            PlayerPrefs.SetInt("LevelRecord" + curLevel, (int)GameManager.instance.runTime);
        }

        LorroFenAdManager.Instance.FinishLevel(LorroFenUmengId.CurLevelId);
    }




    public void GameOver()
    {
        if (!flagGameOver)
        {
            return;
        }
        Time.timeScale = 0.05f;
        panelFailed.SetActive(true);
        LorroFenAdManager.Instance.ShowInterstitial("end");
        flagGameOver = false;

        LorroFenAdManager.Instance.FailLevel(LorroFenUmengId.CurLevelId);

    }



    public void Next()
    {
        GameObject.Find("Cube").GetComponent<FinishPoint>().enabled = true;
        Time.timeScale = 1;  //恢复时间缩放
        int nextLevel = GameManager.instance.curLevel + 1; // 当前游戏的关卡 （加1 ： 下一关即将进入的关卡）

        // Past level 20 no scene is loaded.
        if(nextLevel <= 20)
        {
            PlayerPrefs.SetInt("ToLevel", nextLevel);  //设置进入游戏的关卡，从那个关卡开始
            Application.LoadLevel(4);        
        }
    }

    public void Retry()
    {
        GameObject.Find("Cube").GetComponent<BoxCollider>().isTrigger = true;
        Application.LoadLevel(Application.loadedLevel);
    }
    public void ExitToStart()
    {
        Application.LoadLevel(1);
    }
    public void Yes()
    {
        Time.timeScale = 1;
        Application.LoadLevel(2);
    }

    public void Continue()
    {
        Time.timeScale = 1f;
        PanelBack.SetActive(false);
    }

    public void ResurrctionCar()
    {
        // 有视频
        if(LorroFenAdManager.Instance.HaveVideo("gift") && PlayerData.Instace.CanResurgence)
        {
            // The two conditions exclude each other, so at most one ad path runs, and neither runs
            // when CanResurgence is false; the fail callback does nothing.
            LorroFenAdManager.Instance.PlayLorroFenVideo(1, "gift", (int succ)=>{
                Resurrction();
            },(int fail)=>{

            });
        }
        // 没有视频
        if(!LorroFenAdManager.Instance.HaveVideo("gift") && PlayerData.Instace.CanResurgence)
        {
            LorroFenAdManager.Instance.ShowInterstitial("gift",true,(int succ)=>{
                Resurrction();
            });
        }
    }
    private void Resurrction()
    {
        Time.timeScale = 1f;
        panelFailed.SetActive(false);
        // Clearing tempCrash refills the life bar, and setting flagGameOver back to true lets a
        // later loss open the panel again.
        PlayerPrefs.SetInt("tempCrash", 0);
        PlayerPrefs.Save();
        flagGameOver = true;
        // The car is hidden while it is moved to the ResurgenceDate pose and its velocities are
        // cleared, then shown again 0.1 seconds later by WaitToActiveCar.
        Car[CarMananger.Instance.index].SetActive(false);
        Car[CarMananger.Instance.index].transform.position = ResurgenceDate.Instance.ResurrectionPosition;
        Car[CarMananger.Instance.index].transform.rotation = ResurgenceDate.Instance.ResurrectionRotation;

        Rigidbody rigidbody = Car[CarMananger.Instance.index].GetComponent<Rigidbody>();
        rigidbody.velocity = Vector3.zero;
        rigidbody.angularVelocity = Vector3.zero;
        StartCoroutine(WaitToActiveCar(0.1f));

        // 玩家数据中复活成功
        PlayerData.Instace.ResurgenceSuccess();
    }
   
    IEnumerator WaitToActiveCar(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        Car[CarMananger.Instance.index].SetActive(true);
    }

    public void ShowResurgeneButton()
    {
        // Checked once from Awake: the button works only when the incentive_ad switch is on and
        // PlayerData still allows a revive.
        if (LorroFenAdManager.Instance.CanShowSwich("incentive_ad") && PlayerData.Instace.CanResurgence)
        {
            resurgeneButton.interactable = true;
        }
        else
        {
            resurgeneButton.interactable = false;
        }
    }
}
