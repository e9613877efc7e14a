/*
 * Builds up to circlesFinalCount UI Image children on demand. Each circle copies the size,
 * position and scale of a given RectTransform, and a subclass chooses its sprite through
 * SetSprite. The array is sized in Awake, and AddCircle fills the next slot and counts up.
 * Disabling the object destroys all circles and resets the count, so filling starts over.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class CirclesAdder : MonoBehaviour
{
    public RectTransform rectTransformFromParent;
    public int circlesFinalCount;
    protected int circlesCount;
    private GameObject[] circlesGameObjects;

    void Awake()
    {
        circlesGameObjects = new GameObject[circlesFinalCount];
    }

    protected virtual void OnDisable()
    {
        DestroyAllCircles();
    }

    public void AddCircle()
    {
        // Calls made after the final count is reached are ignored.
        if (circlesCount < circlesFinalCount)
        {
            circlesGameObjects[circlesCount] = new GameObject("Circle" + circlesCount);
            circlesGameObjects[circlesCount].transform.parent = gameObject.transform;
            Image circleImage = circlesGameObjects[circlesCount].AddComponent<Image>();
            circlesGameObjects[circlesCount].GetComponent<RectTransform>().anchorMax = new Vector2(1, 1);
            circlesGameObjects[circlesCount].GetComponent<RectTransform>().anchorMin = new Vector2(0, 0);
            circlesGameObjects[circlesCount].GetComponent<RectTransform>().sizeDelta = rectTransformFromParent.sizeDelta;
            circlesGameObjects[circlesCount].GetComponent<RectTransform>().localPosition = rectTransformFromParent.localPosition;
            circlesGameObjects[circlesCount].GetComponent<RectTransform>().localScale = rectTransformFromParent.localScale;
            circleImage.sprite = SetSprite();
            circlesCount++;

            // Circles do not receive raycasts, so clicks pass through to whatever lies beneath
            // them.
            circleImage.raycastTarget = false;
        }
    }

    protected abstract Sprite SetSprite();

    public void DestroyAllCircles()
    {
        if (circlesGameObjects == null)
        {
            return;
        }
        foreach (var circleGameObject in circlesGameObjects)
        {
            Destroy(circleGameObject);
        }
        circlesCount = 0;
    }

}
