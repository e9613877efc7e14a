using UnityEngine;
using UnityEngine.UI;

public class SetButtonRegion : MonoBehaviour
{

    private Image image;
    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();
        // Clicks count only where the sprite's alpha is at least 0.1. The sprite texture must be
        // readable.
        image.alphaHitTestMinimumThreshold = 0.1f;
    }
}
