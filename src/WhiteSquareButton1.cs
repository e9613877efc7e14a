/*
 * A one-shot start button. A click turns off the Button component, shows an image through
 * imageChoser and starts the delayed canvas switch in GameCanvas2Opener. Enabling the object again
 * makes the button clickable again.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button), typeof(GameCanvas2Opener))]
public class WhiteSquareButton1 : MonoBehaviour
{
    [SerializeField] public ImageChoser imageChoser;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            DisplayRandomImage();
        });
    }

    private void OnEnable()
    {
        GetComponent<Button>().enabled = true;
    }

    private void DisableButton()
    {
        GetComponent<Button>().enabled = false;
    }

    private void DisplayRandomImage()
    {
        DisableButton();
        imageChoser.DisplayImage();
        GetComponent<GameCanvas2Opener>().OpenGameCanvas2(); //Sets Canvas2 to active
    }
}
