/*
 * A singleton overlay that hides itself in Awake. ShowDV shows it only when Knapsack.UseItem(ID)
 * succeeds. Every ShowDV and Hide call raises OnDVEquip, whether or not visibility changed, so
 * listeners re-read IsDV.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DVMask : MonoBehaviour
{

    public static DVMask Instance;
    public int ID;
    public event Action OnDVEquip;

    private void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void ShowDV()
    {
        if (Knapsack.Instance.UseItem(ID))
        {
            gameObject.SetActive(true);

            if (OnDVEquip != null)
            {
                OnDVEquip();
            }
        }
        else
        {
            gameObject.SetActive(false);
            if (OnDVEquip != null)
            {
                OnDVEquip();
            }
        }
    }
    public bool IsDV()
    {
        // Visibility is the only state kept; activeSelf ignores whether parents are active.
        return gameObject.activeSelf;
    }
    public void Hide()
    {
        gameObject.SetActive(false);
        if (OnDVEquip != null)
        {
            OnDVEquip();
        }
    }
}
