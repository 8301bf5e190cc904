/*
 * Pulses an Image between opaque and transparent white, taking effectTime seconds each way,
 * forever.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class FadeText : MonoBehaviour
{
    public float effectTime = 1f;

    void OnEnable()
    {
        // Unity stops coroutines on disable, so each enable starts a fresh loop from opaque.
        StartCoroutine(routineEffect());
    }

    IEnumerator routineEffect()
    {
        var image = this.GetComponent<Image>();

        Color a = Color.white;
        Color b = a;
        b.a = 0;

        float lerper = 0;
        float lerperTime = this.effectTime;
        while (true)
        {
            while (lerper <= 1)
            {
                // With effectTime 1 at 60 fps, this adds about 0.0167 per frame, so each half
                // takes about 60 frames, and Color.Lerp clamps any overshoot past 1.
                lerper += Time.deltaTime / lerperTime;
                yield return new WaitForEndOfFrame();
                image.color = Color.Lerp(a, b, lerper);
            }
            lerper = 0;
            while (lerper <= 1)
            {
                lerper += Time.deltaTime / lerperTime;
                yield return new WaitForEndOfFrame();
                image.color = Color.Lerp(b, a, lerper);
            }
            lerper = 0;
        }
    }

}
