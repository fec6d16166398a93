/*
 * Ends a level as won when any collider enters this trigger. It calls PlayerData's GameWin,
 * unlocks the next level by raising LevelCount when the level just finished equals it, and opens
 * the win panel through CarToPoint. Example: LevelCount 3 and ToLevel 3 store 4, while replaying
 * level 1 leaves LevelCount at 3.
 */
using UnityEngine;
using UnityEngine.UI;
public class FinishPoint : MonoBehaviour {
  
    int ToLevel;
    int LevelCount;
    public Text CoinsText;
    void OnTriggerEnter(Collider other)
    {
        PlayerData.Instace.GameWin();
        if (PlayerPrefs.HasKey("ToLevel"))
        {
            ToLevel = PlayerPrefs.GetInt("ToLevel");
            LevelCount = PlayerPrefs.GetInt("LevelCount", 1);
            //判断多少关，是否到终点
            if (ToLevel!=0)
            {
                if (ToLevel <= GameObject.Find("GAME_SETTINGS").GetComponent<CarToPoint>().TotalLevelCount)
                {
                    if (ToLevel == LevelCount)
                    {
                        LevelCount = LevelCount + 1; 
                    }
                       PlayerPrefs.SetInt("LevelCount", LevelCount);

                    GameObject.Find("GAME_SETTINGS").GetComponent<CarToPoint>().GameWin(); //进入游戏胜利界面
                    
                    Debug.Log(ToLevel + 1);
                }
                else
                {
                    ToLevel = 1;
                }

            }

        }
    }
}
