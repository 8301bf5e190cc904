/*
 * A singleton ending sequence that hides itself in Awake. ShowEndAnimation activates it and starts
 * a coroutine that stops the background music and steps through three sprites between BlackMask
 * fades. It then restores the music, switches to the start panel, shows an interstitial and hides
 * itself.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EndAnimation : MonoBehaviour
{
    public static EndAnimation Instance;
    /// <summary>
    /// Needs at least three sprites; indices 0, 1 and 2 are shown in order.
    /// </summary>
    public Sprite[] endSprite;
    Image image;

    private void Awake()
    {
        image = GetComponent<Image>();
        Instance = this;
        this.gameObject.SetActive(false);
    }
    public void ShowEndAnimation()
    {
        // Activation comes first because StartCoroutine cannot run on an inactive object.
        this.gameObject.SetActive(true);
        StartCoroutine(Show());
    }
    IEnumerator Show()
    {
        AudioManager.Instance.GetPlayByName("心跳");
        image.sprite = endSprite[0];

        AudioManager.Instance.StopBG();
        BlackMask.Instance.Show(1f);
        yield return new WaitForSeconds(1.5f);
        BlackMask.Instance.Hide(1f);
        
        yield return new WaitForSeconds(1f);
        image.sprite = endSprite[1];
        BlackMask.Instance.Show(1f);
        yield return new WaitForSeconds(1.5f);
        BlackMask.Instance.Hide(1f);
        yield return new WaitForSeconds(1f);

        image.sprite = endSprite[2];
        BlackMask.Instance.Show(2f);
        AudioManager.Instance.GetPlayByName("惊悚音效");
        // The sequence waits 8 seconds in total: 1.5 + 1 + 1.5 + 1 + 3.
        yield return new WaitForSeconds(3f);
        AudioManager.Instance.PlayBG();
        UIManager.Instance.ChangeShowPanel(UIManager.StartPanelName);
        AdmobInterface.instance.ShowInterstitialIE();
        this.gameObject.SetActive(false);
    }
}
