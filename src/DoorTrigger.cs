/*
 * A door that ignores clicks while any batten object is active. Otherwise it opens if UseItem(ID)
 * succeeds, or turns the handle tween and plays the mistake clip and failure dialog when they are
 * set.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoorTrigger : SimpleTrigger
{
    public HandleTween handleTween;
    public GameObject[] batten;

    protected override void OnClick()
    {
        // A single active batten is enough to block the door.
        foreach (var item in batten)
        {
            if (item.activeSelf)
            {
                return;
            }
        }

        if (Knapsack.Instance.UseItem(ID))
        {
            OnOpen();
        }
        else
        {
            handleTween.DoRotate();
            if (mistkeClip != null)
            {
                AudioManager.Instance.GetPlay(mistkeClip, this.transform.position);
            }
            if (falseDialogKey != "")
            {
                Dialog.Instance.ShowDialogByKey(falseDialogKey);
            }
        }
    }
}
