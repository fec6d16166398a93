/*
 * Makes a button into a purchase. A click looks up the ShopInfo for GoodsId in ShopManager and
 * passes its ProductId to LorroFenAdManager.Pay, with Buy as the callback. Buy maps the returned
 * sku to a coin amount. AddCoins adds that amount to the saved MyCoins balance and shows the new
 * total in sumCoins.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoodsPlay : MonoBehaviour {

    public int GoodsId;
    private Button _btnBuy;
    public Text sumCoins;
    public static GoodsPlay _instacne;

    void Awake()
    {
        // The static field holds whichever instance ran Awake last, so with several buttons in a
        // scene only one is reachable through it.
        _instacne = this;
    }

	// Use this for initialization
	void Start () {
        _btnBuy = transform.GetComponent<Button>();
        _btnBuy.onClick.AddListener(Shop);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void Shop()
    {
        ShopInfo info = ShopManager._instance.GetShopInfoByID(GoodsId);
        LorroFenAdManager.Instance.Pay(info.ProductId, Buy);
    }

    public void Buy(string sku)
    {
        // A sku not listed here matches no case and credits nothing.
        switch (sku)
        {
            case "noads":
                AddCoins(2000);
                break;

            case "coins001":
                AddCoins(1400);
                break;

            case "coins002":
                AddCoins(3000);
                break;

            case "coins003":
                AddCoins(5000);
                break;
            case "coins004":
                AddCoins(7000);
                break;
            case "coins005":
                AddCoins(9000);
                break;

        }
    }

    void AddCoins(int coinsNum)
    {
        PlayerPrefs.SetInt("MyCoins", PlayerPrefs.GetInt("MyCoins") + coinsNum);
        Debug.Log(PlayerPrefs.GetInt("MyCoins"));
        PlayerPrefs.Save();


        // The amount, not the sku, sets NoAds; noads is the sku that credits 2000, so any sku
        // credited 2000 also sets the flag.
        if (coinsNum == 2000)
        {
            PlayerPrefs.SetInt("NoAds", 1);
            PlayerPrefs.Save();
        }

        // Shows the balance read back from PlayerPrefs, so it includes coins added elsewhere.
        sumCoins.text = PlayerPrefs.GetInt("MyCoins").ToString();
        Debug.Log(sumCoins.text);
    }
}
