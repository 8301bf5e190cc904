/*
 * Stores which of several audio objects is active as an index in PlayerPrefs. Awake restores it
 * when GameManager.save is set, and every destroy saves it. A pause saves it only after Start has
 * run.
 */
using UnityEngine;

public class AudioSave : MonoBehaviour
{
    public GameObject[] audioList;
    private void Awake()
    {
        if (GameManager.save)
        {
            Load();
        }
    }
    bool isStart;
    private void Start()
    {
        isStart = true;
    }
    private void OnApplicationPause()
    {
        if (isStart)
        {
            Save();
        }
    }
    private void Load()
    {
        int index = PlayerPrefs.GetInt("audioSave");

        foreach (var item in audioList)
        {
            item.SetActive(false);
        }
        // With no saved key, GetInt returns 0, so the first entry becomes the only active one.
        audioList[index].SetActive(true);
    }
    private void OnDestroy()
    {
        Save();
    }
    private void Save()
    {
        // If none is active, 0 is saved; if several are active, the lowest index wins.
        int active = 0;
        for (int i = 0; i < audioList.Length; i++)
        {
            if (audioList[i].activeSelf)
            {
                active = i;
                break;
            }
        }
        PlayerPrefs.SetInt("audioSave", active);
    }
}
