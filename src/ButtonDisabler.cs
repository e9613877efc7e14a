/*
 * Switches the Button component on the same object off and on through two public methods.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ButtonDisabler : MonoBehaviour
{
    public void DisableButton()
    {
        GetComponent<Button>().enabled = false;
    }

    public void EnableButton()
    {
        GetComponent<Button>().enabled = true;
    }
}
