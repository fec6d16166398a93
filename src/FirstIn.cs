/*
 * Acts as a splash step: it asks LorroFenAdManager for the app version name, then loads scene 1
 * after two seconds.
 */
using UnityEngine;
using System.Collections;
using StartApp;

public class FirstIn : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        LorroFenAdManager.Instance.GetAppVersionName();
        StartCoroutine(WaitToLoadNextScene(2.0f));
	}

    IEnumerator WaitToLoadNextScene(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        Debug.Log("加载下个");
        Application.LoadLevel(1);
    }
}
