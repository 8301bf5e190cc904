/*
 * On first display, blocks interaction, plays the clip, marks itself shown, saves and starts the
 * base AutoClose. One second later it plays a named sound, shows Num6 and restores interaction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DarkShadow3 : BaseBlackShadow
{
    public GameObject Num6;
    protected override void ShowDarkShadow()
    {
        // Already shown once, so the object only deactivates.
        if (hasShow)
        {
            gameObject.SetActive(false);
            return;
        }

        BlackMask.Instance.StopInteractable();

        AudioManager.Instance.GetPlayByAudioClip(clip);
        hasShow = true;
        Save();
        StartCoroutine(AutoClose());

        StartCoroutine(ShowNum());
    }

    private IEnumerator ShowNum()
    {
        yield return new WaitForSeconds(1.0f);

        AudioManager.Instance.GetPlayByName("玻璃碎裂");

        Num6.SetActive(true);
        BlackMask.Instance.RestoreInteractable();
    }
}
