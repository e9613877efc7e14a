/*
 * Shows or hides the next button by toggling its Image component. Clicking the button hides it,
 * while the Button component stays enabled.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class G3NextButtonHandler : MonoBehaviour
{
    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() => HideButton());
    }

    public void ShowButton()
    {
        GetComponent<Image>().enabled = true;
    }

    public void HideButton()
    {
        GetComponent<Image>().enabled = false;
    }
}
