using UnityEngine;

/// <summary>
/// The pieces collected over all games, kept as the bits of one saved number.
/// </summary>
public class CollectionPanel : BasePanel
{
    public GameObject[] collectionList;
    int collected;

    private void Awake()
    {
        // Loaded whatever hasSave says: the collection outlives a reset of the game.
        collected = PlayerPrefs.GetInt("Collection");
        Refresh();
    }

    public void Unlock(int index)
    {
        collected |= 1 << index;
        Refresh();
        Save();
    }

    public bool IsGetCollection(int index)
    {
        return (collected & (1 << index)) != 0;
    }

    public void Save()
    {
        PlayerPrefs.SetInt("Collection", collected);
    }

    void Refresh()
    {
        for (int i = 0; i < collectionList.Length; i++)
        {
            collectionList[i].SetActive(IsGetCollection(i));
        }
    }
}
