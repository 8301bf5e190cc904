using UnityEngine;

/// <summary>
/// A panel shown and hidden through its CanvasGroup: it stays active, and hidden it takes no clicks.
/// </summary>
public class BasePanel : MonoBehaviour
{
    CanvasGroup canvasGroup;

    /// <summary>
    /// UIManager hides the panels in its own Awake, maybe before theirs, so the group is found on first use.
    /// </summary>
    CanvasGroup Group
    {
        get
        {
            if (canvasGroup == null)
            {
                canvasGroup = GetComponent<CanvasGroup>();
            }
            return canvasGroup;
        }
    }

    public void Show()
    {
        Group.alpha = 1;
        Group.blocksRaycasts = true;
    }

    public void Hide()
    {
        Group.alpha = 0;
        Group.blocksRaycasts = false;
    }
}
