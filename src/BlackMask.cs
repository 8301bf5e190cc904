using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The black screen of scene and panel changes, and the switch that blocks all input.
/// </summary>
public class BlackMask : MonoSingleton<BlackMask>
{
    /// <summary>
    /// Seconds the quick transition of Show() takes to clear.
    /// </summary>
    public float fadeTime = 0.3f;
    CanvasGroup canvasGroup;

    protected override void Awake()
    {
        base.Awake();
        // The mask is only ever seen, never clicked.
        canvasGroup = gameObject.AddComponent<CanvasGroup>();
        canvasGroup.alpha = 0;
        canvasGroup.blocksRaycasts = false;
    }

    /// <summary>
    /// Black at once, then clearing.
    /// </summary>
    public void Show()
    {
        canvasGroup.alpha = 1;
        Hide(fadeTime);
    }

    public void Show(float time)
    {
        StopAllCoroutines();
        StartCoroutine(Fade(1, time));
    }

    public void Hide(float time)
    {
        StopAllCoroutines();
        StartCoroutine(Fade(0, time));
    }

    IEnumerator Fade(float target, float time)
    {
        while (canvasGroup.alpha != target)
        {
            yield return null;
            canvasGroup.alpha = Mathf.MoveTowards(canvasGroup.alpha, target, Time.deltaTime / time);
        }
    }

    public void StopInteractable()
    {
        EventSystem.current.enabled = false;
    }

    public void RestoreInteractable()
    {
        EventSystem.current.enabled = true;
    }
}
