using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Base of the clickable triggers. An opened trigger is remembered under "Trigger" + object name + ID.
/// </summary>
public class BaseTrigger : MonoBehaviour, IPointerClickHandler
{
    public int ID;
    public AudioClip Clip;
    /// <summary>
    /// Shown once the trigger opens, such as the open door or what lay inside the box.
    /// </summary>
    public GameObject openObject;

    private void Awake()
    {
        if (GameManager.save)
        {
            Load();
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            OnClick();
        }
    }

    protected virtual void OnClick()
    {
    }

    protected virtual void OnOpen()
    {
        AudioManager.Instance.GetPlayByAudioClip(Clip);
        BaseOpen();
        Save();
    }

    protected void BaseOpen()
    {
        if (openObject != null)
        {
            openObject.SetActive(true);
        }
    }

    protected virtual void Save()
    {
        // Only an opening saves, so the stored flag always means open.
        PlayerPrefs.SetInt("Trigger" + gameObject.name + ID, 1);
    }

    protected virtual void Load()
    {
        if (PlayerPrefs.GetInt("Trigger" + gameObject.name + ID) == 1)
        {
            BaseOpen();
        }
    }
}
