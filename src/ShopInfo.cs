using UnityEngine;

/// <summary>
/// One row of the tab-separated shop table, with fields in column order.
/// </summary>
public class ShopInfo  {
    //id
    public int id;
    //道具Id
    public string ProductId;
    //道具名称
    public string ProductName;
    //道具说明
    public string ProductInstructions;
    //道具价格
    public float Price;
    //硬币数
    public int Coins;
}
