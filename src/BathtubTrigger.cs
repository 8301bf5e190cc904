/*
 * Once GetWater has set the flag, and it does so only while this object is active, a click
 * consumes item ID. It then gives item 1008 and plays the clip.
 */
using UnityEngine;
public class BathtubTrigger : BaseTrigger
{
    bool haswater;

    private void Start()
    {
    }

    protected override void OnClick()
    {
        if (haswater)
        {
            if (Knapsack.Instance.UseAndDestroy(ID))
            {
                Knapsack.Instance.GetItemByID(1008);
                AudioManager.Instance.GetPlayByAudioClip(Clip);
            }
        }
    }

    public void GetWater()
    {
        if (this.gameObject.activeSelf)
        {
            haswater = true;
        }
    }
}
