/*
 * Shows a one-time hint that plays a sound, waits showLengthTime seconds, fades out and
 * deactivates itself. A PlayerPrefs flag keyed by blackShadowSaveID marks it as seen, so later
 * enables just hide it. With needDark, Awake subscribes to DarkMask, alpha follows the dark state,
 * and OnEnable shows the hint only while it is dark.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BaseBlackShadow : MonoBehaviour
{
    public float showLengthTime;
    public AudioClip clip;
    public bool hasShow;

    public bool needDark;

    public int blackShadowSaveID;

    CanvasGroup cg;
    /// <summary>
    /// Set at the end of Awake; the call from Awake leaves the sound, save and fade to OnEnable.
    /// </summary>
    bool isAwake;

    private void Awake()
    {
        // The CanvasGroup is added at runtime so that alpha fades the whole hint, and turning off
        // blocksRaycasts lets clicks pass through it.
        cg = gameObject.AddComponent<CanvasGroup>();
        cg.blocksRaycasts = false;

        // Without GameManager.save, hasShow keeps its inspector value.
        if (GameManager.save)
        {
            Load();
        }

        if (needDark)
        {
            DarkMask.Instance.OnDark += OnDark;
            OnDark();
        }
        isAwake = true;
    }

    private void OnEnable()
    {
        if (!needDark)
        {
            ShowDarkShadow();
        }
        else
        {
            if (DarkMask.Instance.IsDark())
            {
                ShowDarkShadow();
            }
        }
    }
    private void OnDestroy()
    {
        // Removing a handler that was never added does nothing in C#, so this is also fine when
        // needDark is false.
        DarkMask.Instance.OnDark -= OnDark;
    }
    void OnDark()
    {
        if (DarkMask.Instance.IsDark())
        {
            if (!hasShow)
            {
                Show();
                // Darkness falling on a hint that is already up shows it as OnEnable would.
                if (isAwake && gameObject.activeInHierarchy)
                {
                    ShowDarkShadow();
                }
            }
        }
        else
        {
            // Only alpha changes here, so the object stays active and any running AutoClose
            // continues.
            Hide();
        }
    }

    protected virtual void ShowDarkShadow()
    {
        // Already seen, in this session or from a save: deactivate without sound.
        if (hasShow)
        {
            gameObject.SetActive(false);
            return;
        }

        AudioManager.Instance.GetPlayByAudioClip(clip);
        hasShow = true;
        Save();
        StartCoroutine(AutoClose());
    }

    protected IEnumerator AutoClose()
    {
        yield return new WaitForSeconds(showLengthTime);
        // Alpha falls by 0.05 each frame, so from 1 the fade takes about 20 frames; if Hide
        // already set it to 0, the loop is skipped.
        while (cg.alpha > 0f)
        {
            cg.alpha -= 0.05f;
            yield return new WaitForEndOfFrame();
        }
        gameObject.SetActive(false);
    }

    protected void Save()
    {
        // With ID 4 the key is "BlackShadow4", and hints that share an ID share the flag.
        PlayerPrefs.SetInt("BlackShadow" + blackShadowSaveID, 1);
    }

    protected void Load()
    {
        // A missing key reads as 0, so the hint counts as unseen.
        int value = PlayerPrefs.GetInt("BlackShadow" + blackShadowSaveID);

        if (value == 1)
        {
            hasShow = true;
        }
    }

    protected void Show()
    {
        cg.alpha = 1;
    }
    protected void Hide()
    {
        cg.alpha = 0;
    }
}
