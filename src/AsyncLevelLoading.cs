/*
 * Shows a banner through YunBuAdManager when the scene starts, then starts a coroutine that loads
 * the scene at build index 4 and waits one second.
 */
using UnityEngine;
using System.Collections;

public class AsyncLevelLoading : MonoBehaviour {

    private AsyncOperation _async;

    /// <summary>
    /// 开始页
    /// </summary>
    void Start()
    {
		YunBuAdManager.Instance.ShowBanner (48,"main");
        StartCoroutine(LoadScene());
    }

    /// <summary>
    /// 异步加载场景
    /// </summary>
    IEnumerator LoadScene()
    {      
        // The index is the scene's position in the build settings list.
        Application.LoadLevel(4);
        //等待一秒
        yield return new WaitForSeconds(1);
    }

    #region 进度条
    void Update()
    {
        int value = (int)Time.deltaTime;
        Debug.Log("demouser" + value);
    }
    #endregion
}
