/*
 * A singleton toggle. Each Show call flips between the dark and white sprites on the attached
 * Image and raises OnDark, so listeners can read IsDark. The flag starts false, so the first call
 * switches to dark.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DarkMask : MonoBehaviour
{
    public static DarkMask Instance;
    private bool isDark;
    public Sprite darkSprite;
    public Sprite whiteSprite;
    private Image image;
    public event Action OnDark;
    private void Awake()
    {
        Instance = this;
        image = GetComponent<Image>();
    }
    public void Show()
    {
        isDark = !isDark;
        if (isDark)
        {
            image.sprite = darkSprite;
        }
        else
        {
            image.sprite = whiteSprite;
        }
        if (OnDark != null)
        {
            OnDark();
        }
    }


    public bool IsDark()
    {
        return isDark;
    }
}
