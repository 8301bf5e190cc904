/*
 * Clicking shows the audio button, blocks interaction and starts a coroutine. It plays the clip
 * named "audio" and shows three dialog keys 1.8 seconds apart. It then silences that source, plays
 * another named clip, completes the base open and restores interaction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Audio2Button : BaseTrigger
{
    public GameObject audioButton;
    protected override void OnClick()
    {
        OnOpen();
    }
    protected override void OnOpen()
    {
        audioButton.SetActive(true);
        BlackMask.Instance.StopInteractable();
        StartCoroutine(PlayAudio());
    }
    IEnumerator PlayAudio()
    {
        var audioSource = AudioManager.Instance.GetPlay(AudioManager.Instance.GetClipByName("audio"), this.transform.position);
        Dialog.Instance.ShowDialogByKey("ZM7");
        yield return new WaitForSeconds(1.8f);
        Dialog.Instance.ShowDialogByKey("ZM8");
        yield return new WaitForSeconds(1.8f);
        Dialog.Instance.ShowDialogByKey("ZM9");
        yield return new WaitForSeconds(1.8f);
        // The source is muted by volume rather than stopped, about 5.4 seconds after it started.
        audioSource.volume = 0;
        AudioManager.Instance.GetPlayByName("互动音07");
        BaseOpen();
        BlackMask.Instance.RestoreInteractable();
    }
    
}
