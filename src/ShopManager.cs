using UnityEngine;
using System.Collections.Generic;

public class ShopManager : MonoBehaviour {

    public static ShopManager _instance;

    public TextAsset ShopInfoListText;

    public Dictionary<int, ShopInfo> shopinfof = new Dictionary<int, ShopInfo>();

    void Awake()
    {
        _instance = this;
        Readinfo();
        print(shopinfof.Keys.Count);
    }

    void Start()
    {
        
    }

    void Update()
    {
    }

    /// <summary>
    /// Returns null for an id that is not in the table.
    /// </summary>
    public ShopInfo GetShopInfoByID(int id)
    {
        ShopInfo info = null;
        shopinfof.TryGetValue(id, out info);
        return info;
    }

    void Readinfo()
    {
        string text = ShopInfoListText.text;
        Debug.Log(1);
        string[] lines = text.Split('\n');
        Debug.Log(2);
        // Starts at 1 to skip the header row. Blank lines are skipped, and every other row needs
        // at least six tab-separated fields.
        for (int i = 1; i < lines.Length; i++)
        {
            string line = lines[i];
            if (line.Trim().Length == 0)
            {
                continue;
            }
            Debug.Log(3);
            string[] fields = line.Split('\t');
            ShopInfo info = new ShopInfo();
            // A malformed number makes Parse throw, and a duplicate id makes Add throw, which ends
            // the load. Price takes a dot as its decimal separator on every device. A trailing \r from CRLF
            // line endings lands in the Coins field, which int.Parse accepts as trailing
            // whitespace.
            info.id = int.Parse(fields[0]);
            info.ProductId = fields[1];
            info.ProductName = fields[2];
            info.ProductInstructions = fields[3];
            info.Price = float.Parse(fields[4], System.Globalization.CultureInfo.InvariantCulture);
            info.Coins = int.Parse(fields[5]);
            Debug.Log(4);
            shopinfof.Add(info.id, info);
        }
    }
}
