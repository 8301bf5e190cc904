using UnityEngine;

/// <summary>
/// A trigger that answers a wrong try with a mistake clip and a dialog line; either may be left empty.
/// </summary>
public class SimpleTrigger : BaseTrigger
{
    public AudioClip mistkeClip;
    public string falseDialogKey = "";
}
