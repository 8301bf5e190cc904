/*
 * Loads the Items text asset into a dictionary keyed by ID in Awake and publishes itself as
 * _instance; GetItem looks items up by that ID.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The item table from Resources/Items, one "ID,Icon,nameKey" line each.
/// </summary>
public class ItemManager : MonoBehaviour
{
    public static ItemManager _instance;
    Dictionary<int, Item> items = new Dictionary<int, Item>();

    private void Awake()
    {
        _instance = this;
        foreach (var line in Resources.Load<TextAsset>("Items").text.Split('\n'))
        {
            var parts = line.Trim().Split(',');
            // Lines without exactly three fields, such as a blank last line, are skipped; a
            // repeated ID keeps the later line.
            if (parts.Length == 3)
            {
                var item = new Item { ID = int.Parse(parts[0]), Icon = parts[1], nameKey = parts[2] };
                items[item.ID] = item;
            }
        }
    }

    public Item GetItem(int id)
    {
        // An unknown ID throws KeyNotFoundException.
        return items[id];
    }
}
