using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one localized line at a time.
/// </summary>
public class Dialog : MonoSingleton<Dialog>
{
    public float showTime = 2f;
    public Text text;

    public void ShowDialogByKey(string key)
    {
        text.text = LocalizationManager.Instance.GetValue(key);
        text.gameObject.SetActive(true);
        // A newer line replaces the one showing and gets the full time.
        StopAllCoroutines();
        StartCoroutine(AutoHide());
    }

    IEnumerator AutoHide()
    {
        yield return new WaitForSeconds(showTime);
        text.gameObject.SetActive(false);
    }
}
