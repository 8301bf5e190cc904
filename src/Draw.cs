/*
 * A left click hides this object and plays its clip; other buttons are ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Draw : MonoBehaviour,IPointerClickHandler
{
    public AudioClip clip;
    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            this.gameObject.SetActive(false);
            AudioManager.Instance.GetPlayByAudioClip(clip);
        }
    }
}
