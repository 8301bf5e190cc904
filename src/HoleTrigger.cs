/*
 * Adds a CanvasGroup, hides the object and listens to the DV mask, dark mask and plate glass
 * events. Each event checks the enabled requirements. Once all hold, it shows the object,
 * activates hole, plays the clip and unsubscribes, so the reveal happens only once.
 */
using UnityEngine;

public class HoleTrigger : MonoBehaviour
{
    public bool needDV;
    public bool needDark;
    public bool needGlass;

    private CanvasGroup cg;
    public AudioClip clip; //音效
    public GameObject hole;
    void Start()
    {
        // DVMask, DarkMask and PlateTrigger must already have set Instance in their Awake, or
        // these subscriptions fail.
        cg = gameObject.AddComponent<CanvasGroup>();

        DVMask.Instance.OnDVEquip += OnDVEquip;
        DarkMask.Instance.OnDark += OnDVEquip;
        PlateTrigger.Instance.OnPutGlass += OnDVEquip;

        Hide();
    }
    private void OnDestroy()
    {
        // Removing a handler that was already removed after the reveal has no effect.
        DVMask.Instance.OnDVEquip -= OnDVEquip;
        DarkMask.Instance.OnDark -= OnDVEquip;
        PlateTrigger.Instance.OnPutGlass -= OnDVEquip;
    }

    private void OnDVEquip()
    {
        bool canShow = true;

        // A requirement whose flag is false is skipped, so with all three false the first event
        // reveals the hole.
        if (needDV && !DVMask.Instance.IsDV())
        {
            canShow = false;
        }

        if (needDark && !DarkMask.Instance.IsDark())
        {
            canShow = false;
        }
        if (needGlass && !PlateTrigger.Instance.isComplete)
        {
            canShow = false;
        }

        if (canShow)
        {
            Show();
            hole.SetActive(true);
            AudioManager.Instance.GetPlayByAudioClip(clip);
            DVMask.Instance.OnDVEquip -= OnDVEquip;
            DarkMask.Instance.OnDark -= OnDVEquip;
            PlateTrigger.Instance.OnPutGlass -= OnDVEquip;
        }

    }
    private void Show()
    {
        cg.blocksRaycasts = true;
        cg.alpha = 1;
    }

    private void Hide()
    {
        cg.blocksRaycasts = false;
        cg.alpha = 0;
    }
}
