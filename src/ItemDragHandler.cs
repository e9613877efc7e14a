using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class ItemDragHandler : MonoBehaviour, IDragHandler, IEndDragHandler
{
    public RectTransforms defaultFramesRectTransforms;

    [HideInInspector]
    public UnityEvent RestoreTreesPosition;

    private ToScreenResolutionConverter toScreenResolutionConverter = new ToScreenResolutionConverter();
    private TreesManager treesManager;
    private Trees trees;

    void Awake()
    {
        trees = GetComponent<Trees>();
        treesManager = transform.parent.GetComponentInParent<TreesManager>();
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Follows the raw mouse position, so dragging is driven by the mouse, not by touch data
        // from eventData.
        transform.position = ConvertedToScreenSpaceMousePosition();
    }

    private Vector3 ConvertedToScreenSpaceMousePosition()
    {
        Camera cam = Camera.main;
        Vector3 mousePos = cam.ScreenToWorldPoint(Input.mousePosition);
        // Fixes depth at 10 so the dragged trees keep the same z as spawned ones.
        mousePos.z = 10;
        return mousePos;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (!MoveTreesToSelectedFrame())
        {
            // if trees werent moved in defaultFrames, restore trees position
            RestoreTreesPosition.Invoke();
        }
    }

    /// <summary>
    /// Stops at the first frame that contains the pointer. If the frames overlap, list order
    /// decides.
    /// </summary>
    private bool MoveTreesToSelectedFrame()
    {
        foreach (RectTransform rectTransform in defaultFramesRectTransforms.rectTransforms)
        {
            // iterating through default frame transforms, unity functions checks if mouse position is in current rect transform
            if (RectTransformUtility.RectangleContainsScreenPoint(rectTransform, ConvertedMousePosition()))
            {
                // if trees went into frame, move trees to that frame
                int positionIndex = defaultFramesRectTransforms.rectTransforms.IndexOf(rectTransform) + 2;

                /* offset +2 used because default frames are first and second frames of animation. Trees need to be moved to third and fourth frame of the animation, so we dont need
                to make another check. We are certain that appropriate frame will be chosen just by going through all default frame transforms and using index of transform that won
                rest of the check  */

                treesManager.MoveTreesToNewFrame(trees, positionIndex);                                                         
                return true;
            }
        }
        return false;
    }
    private Vector3 ConvertedMousePosition()
    {
        // Shifts the origin to the screen centre, then scales to a 1920-wide space. On 3840x2160,
        // (2920,1580) becomes (1000,500) and then (500,250).
        Vector3 mousePosition = new Vector3(Input.mousePosition.x - Screen.width/2, Input.mousePosition.y - Screen.height/2, 0); 
        mousePosition = toScreenResolutionConverter.ConvertVectorInverse(mousePosition);
        return mousePosition;
    }
    // we were originally checking if "trees frames" overlap with "default frames" on a canvas. This function would be useful for that.
    private Vector3 ConvertedToCanvasMousePosition()
    {
        // height and width of canvasRectTransfrom are set using anchor points. Default frames are moved using RectTransform.position, which is in MIDDLE
        // screen resolution.
        Vector3 mousePosition = new Vector3(Input.mousePosition.x - treesManager.canvasRectTransform.rect.width/2, Input.mousePosition.y - treesManager.canvasRectTransform.rect.height/2, 0);
        return mousePosition;
    }
}
