/*
 * Fills the win panel each time it is enabled, as when CarToPoint.GameWin activates it: the
 * current time, the level record and a rank percent from RankManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISucessPanel : MonoBehaviour {

    public Text txtTime;
    public Text txtRecord;
    public Text txtTime2;
    public Text txtPercent;
    public Image imageProgress;

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable() {
        string curTime = GameManager.instance.curTimeString;
        txtTime.text = txtTime2.text = curTime;
        txtRecord.text = GameManager.instance.curLevelRecordString;

        int percent = RankManager.instance.GetRank(GameManager.instance.curLevel, (int)GameManager.instance.runTime);
        txtPercent.text = percent + "%";
        // Example: a rank of 75 shows 75% and fills the bar to 0.75; the run time is truncated to
        // whole seconds before ranking.
        imageProgress.fillAmount = percent / 100.0f;
        
    }
}
