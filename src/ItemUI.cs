/*
 * Shows one inventory item: SetId fetches the Item from ItemManager, records its id and loads its
 * sprite from Resources/Sprites; the outline methods tint the image.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemUI : MonoBehaviour
{
    public Item item;

    public int id;
    Image image;

    Image ItemImage
    {
        get
        {
            if (image == null)
            {
                image = GetComponent<Image>();
            }
            return image;
        }
    }
    public void SetId(int id)
    {
        item = ItemManager._instance.GetItem(id);
        this.id = id;
        ItemImage.sprite = Resources.Load<Sprite>("Sprites/" + item.Icon);
    }

    public void ShowOutLine()
    {
        // Uses the cached image field, so SetId must have run first.
        image.color = new Color(0.2f, 0.2f, 0.2f, 1);
    }

    public void HideOutLine()
    {
        image.color = Color.white;
    }


}
