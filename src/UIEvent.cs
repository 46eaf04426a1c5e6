using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// UI on the scene's Canvas: the prepare countdown shown before input is read.
/// </summary>
public class UIEvent : MonoBehaviour
{
    public int PrepareCountDownNumber = 3;

    private bool countingDown = false;

    #region 倒计时
    /// <summary>
    /// Shows the count-down panel and counts down a second at a time; calls while it counts, or
    /// after 0, do nothing.
    /// </summary>
    public void ShowCountDownPanel()
    {
        if (countingDown || PrepareCountDownNumber <= 0) return;
        countingDown = true;
        StartCoroutine(CountDown());
    }

    private IEnumerator CountDown()
    {
        Transform panel = transform.Find("PanelContainer/CountDown");
        panel.gameObject.SetActive(true);
        while (PrepareCountDownNumber > 0)
        {
            panel.Find("Text").GetComponent<Text>().text = PrepareCountDownNumber.ToString();
            yield return new WaitForSeconds(1);
            PrepareCountDownNumber--;
        }
        panel.gameObject.SetActive(false);
    }
    #endregion
}
