/*
 * Keeps the background music going and, in the scene named "Load", loads the "Start" scene
 * asynchronously while a bar and percent text under PanelContainer/SceneLoader show progress.
 * Activation is held back until loading reaches 0.9, then the display is set to 100% and the scene
 * may switch.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class Loader : MonoBehaviour
{

    private AsyncOperation sceneAsync;
    private ResourceRequest resAsync;

    // Use this for initialization
    void Start()
    {
        // Only starts the music if it is not already playing, so a scene change does not restart
        // it.
        BGMControl.Instance.ContinuePlay();
        if (SceneManager.GetActiveScene().name == "Load")
        {
            StartCoroutine(LoadScene("Start"));
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    #region 普通加载场景
    /// <summary>
    ///场景加载
    /// </summary>
    /// <param name="sceneName">场景名</param>
    public IEnumerator LoadScene(string sceneName)
    {
        sceneAsync = SceneManager.LoadSceneAsync(sceneName);
        // With activation off, Unity stops progress at 0.9 and isDone stays false, so the loop
        // depends on the 0.9 check to finish.
        sceneAsync.allowSceneActivation = false;
        while (!sceneAsync.isDone)
        {
            SyncSceneLoaderInfo(sceneAsync.progress);
            if (sceneAsync.progress >= 0.9f)
            {
                SyncSceneLoaderInfo(1);
                sceneAsync.allowSceneActivation = true;
            }
            yield return null;
        }
    }

    public IEnumerator LoadResources(string resPath)
    {
        yield return new WaitForEndOfFrame();
        resAsync = Resources.LoadAsync(resPath);
        resAsync.allowSceneActivation = false;
        while (!resAsync.isDone)
        {
            if (resAsync.progress >= 0.9f)
            {
                resAsync.allowSceneActivation = true;
            }
            yield return null;
        }
    }
    #endregion

    #region 实用方法
    /// <summary>
    /// 场景加载动画
    /// </summary>
    public void SyncSceneLoaderInfo(float percent)
    {
        transform.Find("PanelContainer/SceneLoader/LoadingBar").GetComponent<Image>().fillAmount = percent;
        // Rounding up shows 0.451 as 46%, and 0 as 0%.
        transform.Find("PanelContainer/SceneLoader/Text").GetComponent<Text>().text = Mathf.CeilToInt(percent * 100) + "%";
    }
    #endregion
}
