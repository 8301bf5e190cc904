/*
 * Hides itself in Start and listens to the DV, dark and glass events. On each event it shows
 * itself while all enabled requirements hold and hides again otherwise, so the reveal can be
 * undone.
 */
using UnityEngine;

public class OnDVToShow : MonoBehaviour
{
    public bool needDV;
    public bool needDark;
    public bool needGlass;

    private CanvasGroup cg;

    void Start()
    {
        // Both visibility and click blocking go through this added CanvasGroup.
        cg = gameObject.AddComponent<CanvasGroup>();

        DVMask.Instance.OnDVEquip += OnDVEquip;
        DarkMask.Instance.OnDark += OnDVEquip;
        PlateTrigger.Instance.OnPutGlass += OnDVEquip;

        // It stays hidden even if the conditions already hold, until the next event re-evaluates
        // them.
        Hide();
    }
    private void OnDestroy()
    {
        DVMask.Instance.OnDVEquip -= OnDVEquip;
        DarkMask.Instance.OnDark -= OnDVEquip;
        PlateTrigger.Instance.OnPutGlass -= OnDVEquip;
    }

    private void OnDVEquip()
    {
        bool canShow = true;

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
        }
        else
        {
            // Unlike a one-shot reveal, it stays subscribed, so each event can flip it back.
            Hide();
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
