/*
 * Makes a button's image act as a select toggle marked by alpha. Each click switches the image
 * between fully opaque and a dimmed 0.4, and enabling resets it to dimmed. Only the switch to
 * opaque raises imageSetEvent.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image), typeof(Button))]
public class G3ButtonAlphaSetter : MonoBehaviour
{
    [SerializeField]
    public GameEvent imageSetEvent;
    static float alphaLowLevel = 0.4f;

    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() => SwapAlpha());
    }

    private void OnEnable()
    {
        SetAlphaLow();
    }

    private void SwapAlpha()
    {
        // The exact comparison with 1 holds because SetAlphaHigh assigns exactly 1. Any other
        // alpha, including 0.4, counts as unselected.
        if (GetComponent<Image>().color.a == 1)
        {
            SetAlphaLow();
        }
        else
        {
            SetAlphaHigh();
        }
    }

    public void SetAlphaHigh()
    {
        var imageColor = GetComponent<Image>().color;
        imageColor.a = 1;
        GetComponent<Image>().color = imageColor;
        imageSetEvent.Raise();
    }

    public void SetAlphaLow()
    {
        var imageColor = GetComponent<Image>().color;
        imageColor.a = alphaLowLevel;
        GetComponent<Image>().color = imageColor;
    }
}
