using DG.Tweening;
using UnityEngine;

/// <summary>
/// Rattles a door handle when the door will not open.
/// </summary>
public class HandleTween : MonoBehaviour
{
    public float angle = 20f;
    public float time = 0.1f;

    public void DoRotate()
    {
        // Two yoyo loops swing the handle down and back to where it was.
        transform.DORotate(new Vector3(0, 0, angle), time).SetLoops(2, LoopType.Yoyo);
    }
}
