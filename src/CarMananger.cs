/*
 * Runs the car selection screen: the children of this transform are the car models, and index
 * selects one of them together with its price in CarMoney. A car counts as owned when the
 * PlayerPrefs key "Car" plus its index holds 3; buying checks and subtracts MyCoins and sets that
 * key, while locked cars block the upgrade and start buttons. The static Instance lets the level
 * scene read the chosen index, and OnOkButtonClick stores it as MyCar before loading scene 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CarMananger : MonoBehaviour
{

    public static CarMananger Instance; //静态
    public Text MyCoins;
    public Text CarSellMoney;
    public Text TiShiText;

    public int[] CarMoney;  //车价格s
    public GameObject[] CarArrayPrefabs;
    public int index;

    public Button Right;
    public Button Left;
    public Button BuyButton;
    public Button UpGrade;
    public Button StartGame;
    public GameObject Lock;
    public GameObject TiShiPanel;
    public GameObject ShopPanel;
    public GameObject GuidePlane;

    void Awake()
    {
        // GameMenu creates Guide as 0 on first launch, so the guide shows then; when Guide is 1 an
        // interstitial is shown instead.
        if (PlayerPrefs.GetInt("Guide") == 0) {
            GuidePlane.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Guide") == 1) {
            LorroFenAdManager.Instance.ShowInterstitial("home");
        }
      
        Instance = this;    //当前脚本的对象
        //初始化钱数，哪一辆可以点，哪一辆不可以点
        MyCoins.text = PlayerPrefs.GetInt("MyCoins").ToString();
        print(PlayerPrefs.GetInt("MyCoins").ToString());
        IsHaveThisCar();  //获取当前车辆是否被解锁，来判断。
    }
    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {  
            LorroFenAdManager.Instance.ShowExit();
        }
    }

    //做按钮的事件，绑定组件
    public void OnNextButtonClick()
    {
        //在数组中向后推一位
        index++;  //索引加1
        // CarLoser hides every child and updates the arrows for the new index before the chosen
        // child is shown.
        CarLoser();
        this.transform.GetChild(index).gameObject.SetActive(true);
        IsHaveThisCar();
    }

    public void OnPreButtonClick()
    {
        index--;
        CarLoser();
        this.transform.GetChild(index).gameObject.SetActive(true);
        IsHaveThisCar();
    }

    //判断当前车辆是否是被解锁的
    public void IsHaveThisCar()
    {
        // Example: after buying car 1, Car1 holds 3 and the lock is hidden; any other value,
        // including 0 for a missing key, shows the price and locks the buttons.
        if (PlayerPrefs.GetInt("Car" + index.ToString()) == 3)
        {
            IsHaveCar(true);
            LockLose();
        }
        else
        {
            Lock.SetActive(true);
            CarSellMoney.text = CarMoney[index].ToString();
            LockOn();
        }
    }

    //锁了之后按钮不让点,开始StartGame;
    public void LockOn()
    {
        UpGrade.interactable = false;
        StartGame.interactable = false;
    }

    //没有锁了以后可以点
    public void LockLose()
    {
        UpGrade.interactable = true;
        StartGame.interactable = true;
    }

    //隐藏所有汽车
    private void CarLoser() {
        for (int i = 0; i < transform.childCount; i++)
        {
            if (this.transform.GetChild(i).gameObject.activeSelf  )
            {
                this.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        IsCanActive();
    }

    // 汽车的左右按钮，是否可以点击
    private void IsCanActive() {
        // Left is hidden at index 0 and Right at index 2, which keeps arrow navigation within
        // indices 0 to 2.
        if (index == 0)
        {
            Right.gameObject.SetActive(true);
            Left.gameObject.SetActive(false);
        }
        else if (index == 2)
        {
            Left.gameObject.SetActive(true);
            Right.gameObject.SetActive(false);
        }
        else {
            Left.gameObject.SetActive(true);
            Right.gameObject.SetActive(true);
        }
    }
    //点击购买汽车
    public void BuyCarBtnClick()
    {
        print(CarMoney[index]);
        print(PlayerPrefs.GetInt("MyCoins"));
        // Example: with 500 coins and a price of 300, the car key becomes 3, 200 coins remain and
        // Save writes both at once; with 200 coins the tip is shown instead.
        if (PlayerPrefs.GetInt("MyCoins")>= CarMoney[index])
        {
            PlayerPrefs.SetInt("Car" + index , 3);  //赋值映射
            PlayerPrefs.SetInt("MyCoins", PlayerPrefs.GetInt("MyCoins") - CarMoney[index]); //用户钱减去某个汽车的价格 = 用户最终的剩余金额
            MyCoins.text = PlayerPrefs.GetInt("MyCoins").ToString();
            PlayerPrefs.Save();
            LockLose();
            IsHaveCar(true);
        }else {
            IsHaveCar(false);
        }
    }

    //显示提示语句
    private void IsHaveCar(bool have)
    {
        if (have)
        {
            Lock.SetActive(false);
        }
        else
        {
            Lock.SetActive(true);
            TiShiPanel.SetActive(true);
            // The tip panel closes after one second through ShowMessage, which keeps BuyButton
            // disabled meanwhile.
            StartCoroutine(ShowMessage());
        }
    }
    IEnumerator ShowMessage()
    {
        BuyButton.interactable = false;
        yield  return new WaitForSeconds(1f);
        TiShiPanel.SetActive(false);
        BuyButton.interactable = true;
    }

    //记录汽车的切换，记录当前是哪辆车
    public void OnOkButtonClick()
    {
        // CarToPoint reads the choice from CarMananger.Instance.index, not from this MyCar key.
        PlayerPrefs.SetInt("MyCar",index);
        PlayerPrefs.Save();
        Application.LoadLevel(2);
        GuidePlane.SetActive(false);
    }

    public void OnShopClick() {
        ShopPanel.SetActive(true);
    }
     public void OFFShop() {
         ShopPanel.SetActive(false);
     }
      // 显示提示
    public void ONShowTo()
    {
        LorroFenAdManager.Instance.ShowToast("敬请期待");
        Debug.Log(1111);
    }
}
