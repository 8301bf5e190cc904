/*
 * Keeps the inventory as ItemUI objects under ItemBg, with only the current item visible. A new
 * item becomes current and pops up its name. The top and bottom buttons cycle through the items
 * with wraparound. Selecting the current item lets UseItem or UseAndDestroy match it by id. The
 * ids are saved to PlayerPrefs after each gain or removal and on pause or quit, and are reloaded
 * in Start when GameManager.save is set.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Knapsack : MonoBehaviour
{
    Transform itemBg;
    ItemUI curItem;

    public GameObject itemUIPrefab;

    /// <summary>
    /// True while the current item is selected; UseItem only matches when this is set.
    /// </summary>
    bool isClick;
    /// <summary>
    /// The order of this list is both the cycling order of the top and bottom buttons and the order
    /// in which ids are saved.
    /// </summary>
    List<ItemUI> itemList = new List<ItemUI>();

    Text nameText;
    public static Knapsack Instance;
    Color textColor;
    /// <summary>
    /// Set at the end of Start, so a pause before loading cannot overwrite the saved list with the
    /// still-empty one.
    /// </summary>
    bool isStart;

    private void Awake()
    {
        Instance = this;
        itemBg = transform.Find("ItemBg");
        nameText = transform.Find("NameText").GetComponent<Text>();
        textColor = nameText.color;
    }

    void Start()
    {
        if (GameManager.save)
        {
            LoadItemlist();
        }

        
        LocalizationManager.Instance.SetFont(nameText);
        isStart = true;
    }
    void Update()
    {

        // Pressing K erases every PlayerPrefs key, not only the item list.
        if (Input.GetKeyDown(KeyCode.K))
        {
            PlayerPrefs.DeleteAll();
        }
    }

    private void OnApplicationPause()
    {
        if (isStart)
        {
            SaveItemlist();
        }

    }

    private void OnApplicationQuit()
    {
        SaveItemlist();
    }

    public void Clear()
    {
        curItem = null;
        isClick = false;
        foreach (var item in itemList)
        {
            Destroy(item.gameObject);
        }
        itemList.Clear();
    }

    public void EquipItem()
    {
        AudioManager.Instance.GetPlayByName("click2");

        if (curItem == null)
        {
            return;
        }
        isClick = !isClick;
        if (isClick)
        {
            curItem.ShowOutLine();
            StopAllCoroutines();
            StartCoroutine(ShowNameText(curItem.item.nameKey));
            DVMask.Instance.ShowDV();
        }
        else
        {
            curItem.HideOutLine();

            if (curItem.id == 1001)
            {
                DVMask.Instance.ShowDV();
            }
        }
    }

    public void GetItemByID(int id)
    {
        var item = Instantiate(itemUIPrefab, itemBg, false);
        var itemUI = item.GetComponent<ItemUI>();

        itemUI.SetId(id);

        itemList.Add(itemUI);
        if (curItem != null)
        {
            curItem.HideOutLine();
            // Only the newest item stays visible; earlier ones remain in the list but hidden.
            curItem.gameObject.SetActive(false);
        }
        curItem = itemUI;
        isClick = false;
        // Four yoyo loops of 0.2 s pulse the icon to 0.75 and back twice, 0.8 s in all, ending at
        // its starting scale.
        item.transform.DOScale(0.75f, 0.2f).SetLoops(4, LoopType.Yoyo);
        // Stops any running name fade, so two coroutines never write nameText at once.
        StopAllCoroutines();
        StartCoroutine(ShowNameText(itemUI.item.nameKey));
        SaveItemlist();
        
    }

    IEnumerator ShowNameText(string key)
    {
        nameText.text = LocalizationManager.Instance.GetValue(key);
        nameText.color = textColor;
        nameText.gameObject.SetActive(true);
        // The text stays for one second, then loses 0.04 alpha per frame: from full alpha that is
        // 25 frames before it is hidden.
        yield return new WaitForSeconds(1);
        while (nameText.color.a > 0)
        {
            nameText.color -= new Color(0,0,0,0.04f);
            yield return new WaitForEndOfFrame();
        }
        nameText.gameObject.SetActive(false);
    }

    public void DestroyCurItem()
    {
        // The next item is chosen before removal, so the index still counts the removed item: with
        // [A,B,C] and B current, C becomes current; with C current, it wraps to A.
        var temp = curItem;
        isClick = false;

        var index = itemList.IndexOf(curItem);

        index++;
        if (index == itemList.Count)
        {
            index = 0;
        }
        if (itemList.Count != 0)
        {
            curItem = itemList[index];
            curItem.gameObject.SetActive(true);
        }

        itemList.Remove(temp);
        Destroy(temp.gameObject);
        SaveItemlist();
    }

    /// <summary>
    /// Only checks, without consuming; UseAndDestroy is the variant that also removes the matched
    /// item.
    /// </summary>
    public bool UseItem(int id)
    {
        if (isClick)
        {
            if (id == curItem.id)
            {
                
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    public bool UseAndDestroy(int id)
    {
        if (UseItem(id))
        {
            DestroyCurItem();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Writes each id followed by a comma, so ids 1001 and 1002 become "1001,1002,".
    /// </summary>
    void SaveItemlist()
    {
        string str = "";
        if (itemList.Count == 0)
        {
            // An empty list is stored too, so items used up do not come back on the next load.
            PlayerPrefs.SetString("Itemlist", str);
            return;
        }
        foreach (var item in itemList)
        {
            str += item.id;

            str += ",";
        }

        PlayerPrefs.SetString("Itemlist", str);

    }

    void LoadItemlist()
    {
        string str = PlayerPrefs.GetString("Itemlist");
        if (str == "")
        {
            return;
        }

        string[] strs = str.Split(',');

        // Split leaves an empty last element after the trailing comma, so it is skipped:
        // "1001,1002," gives three parts and loads two items. Each GetItemByID re-saves the
        // growing list, and the last id loaded ends up as the current item.
        for(int i = 0; i < strs.Length - 1; i++)
        {
            int id = int.Parse(strs[i]);

            GetItemByID(id);
        }
    }

    public void OnClickTopButton()
    {
        DVMask.Instance.Hide();
        AudioManager.Instance.GetPlayByName("click2");

        if (itemList.Count <= 0)
        {
            return;
        }
        curItem.HideOutLine();
        isClick = false;
        int index = itemList.IndexOf(curItem);
        curItem.gameObject.SetActive(false);
        // Steps backward with wraparound: from the first item of [A,B,C] it moves to C.
        index--;
        if (index == -1)
        {
            index = itemList.Count - 1;
        }
        curItem = itemList[index];
        curItem.gameObject.SetActive(true);
    }

    public void OnClickBottomButton()
    {
        DVMask.Instance.Hide();
        AudioManager.Instance.GetPlayByName("click2");

        if (itemList.Count <= 0)
        {
            return;
        }
        curItem.HideOutLine();
        isClick = false;
        int index = itemList.IndexOf(curItem);
        curItem.gameObject.SetActive(false);
        index++;
        if (index == itemList.Count)
        {
            index = 0;
        }
        curItem = itemList[index];
        curItem.gameObject.SetActive(true);
    }

}
