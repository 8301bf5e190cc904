/*
 * A serializable inventory record that pairs an ID with an icon string, a name key and a display
 * name.
 */
using System;
using UnityEngine;

[Serializable]
public class Item
{
    public int ID;
    public string Icon;
    public string nameKey;
    public string itemName;
}
