/*
 * A valve that toggles water on each left press. The first press instead opens the valve, shows
 * blood, plays a named sound and blocks input. Two seconds later it changes to scene s4, reveals
 * num4 and the water, and saves a flag. When that flag is loaded, this sequence is skipped and
 * num4 is shown.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class PotTrigger : MonoBehaviour,IPointerDownHandler
{
    public GameObject num4;
    public GameObject valveClose;
    public GameObject valveOpen;
    public GameObject water;
    public GameObject blood;
    public GameObject blood2;
    /// <summary>
    /// isOpen starts false and flips on every click, including the first, so the click after the
    /// scripted opening closes the valve.
    /// </summary>
    bool isFirstOpen=true, isOpen;

    private void Awake()
    {
        if (GameManager.save)
        {
            Load();
        }
    }

    protected void OnClick()
    {
        if (isFirstOpen)
        {
            StartCoroutine(FirstOpen());
            // Cleared at once, so clicks during the two-second wait take the toggle branches.
            isFirstOpen = false;
        }
        else if (!isOpen)
        {
            valveClose.SetActive(false);
            valveOpen.SetActive(true);
            water.SetActive(true);
        }
        else
        {
            valveClose.SetActive(true);
            valveOpen.SetActive(false);
            water.SetActive(false);
        }
        isOpen = !isOpen;
    }

    IEnumerator FirstOpen()
    {
        valveClose.SetActive(false);
        valveOpen.SetActive(true);
        blood.SetActive(true);
        blood2.SetActive(true);
        AudioManager.Instance.GetPlayByName("惊悚音效");
        BlackMask.Instance.StopInteractable();
        yield return new WaitForSeconds(2);
        ScenesManager.Instance.ChangeScene("s4");
        BlackMask.Instance.RestoreInteractable();
        num4.SetActive(true);
        blood.SetActive(false);
        blood2.SetActive(false);
        water.SetActive(true);
        Save();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            OnClick();
        }
    }
    private void Save()
    {
        // Only a flag is stored; the valve and water state are not saved.
        PlayerPrefs.SetInt("Pot", 1);
    }
    private void Load()
    {
        int i = PlayerPrefs.GetInt("Pot");
        if (i == 1)
        {
            // After loading, isOpen stays false, so the first click opens the valve.
            isFirstOpen = false;
            num4.SetActive(true);
        }
    }
}
