/*
 * On a left press, tries to use the item ID from the knapsack and opens on success. Otherwise it
 * hides the lid and shows the failure dialog when a key is set. Any button release shows the lid
 * again and plays the mistake clip.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Audio1Trigger : SimpleTrigger, IPointerDownHandler, IPointerUpHandler
{
    public GameObject lid;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            if (Knapsack.Instance.UseItem(ID))
            {
                OnOpen();
            }
            else
            {
                lid.SetActive(false);

                if (falseDialogKey != "")
                {
                    Dialog.Instance.ShowDialogByKey(falseDialogKey);
                }
            }
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        lid.SetActive(true);
        AudioManager.Instance.GetPlay(mistkeClip, this.transform.position);
    }

    /// <summary>
    /// Clicks are handled by the pointer handlers above, so this override does nothing.
    /// </summary>
    protected override void OnClick()
    {
    }
}
