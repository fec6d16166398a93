/*
 * While the saved Guide value is 0 (which includes when it is unset), the gas object and guide
 * panel show on start; OnClickGas hides both and saves Guide as 1.
 */
using UnityEngine;

public class GoodsConfigontent : MonoBehaviour {

    public GameObject gas;
    public GameObject GuidePlane;
	// Use this for initialization
	void Start () {
        if (PlayerPrefs.GetInt("Guide") == 0)
        {
            gas.SetActive(true);
            GuidePlane.SetActive(true);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnClickGas()
    {
        gas.SetActive(false);
        GuidePlane.SetActive(false);
        PlayerPrefs.SetInt("Guide", 1);
        PlayerPrefs.Save();
    }
}
