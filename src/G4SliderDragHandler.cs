/*
 * Lets the user drag an image horizontally between fixed stops. On release it snaps to a stop,
 * sets the matching tone clip through ToneSetter, stretches a bar up to the knob and saves the
 * stop index in the tone asset's file. Subclasses can react after each release through
 * CheckConditions.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Image), typeof(ToneSetter))]
public class G4SliderDragHandler : MonoBehaviour, IDragHandler, IEndDragHandler
{
    [SerializeField] SliderPositions sliderPositions;
    [SerializeField] RectTransform canvasRectTransform;
    [SerializeField] G4BarHandler bar;
    public int currentPosition;
    SSToCanvasScaleConverter toCanvasScaleConverter;

    void Start()
    {
        toCanvasScaleConverter = new SSToCanvasScaleConverter(canvasRectTransform);
        StartCoroutine(SetDefaultPosition());
    }

    IEnumerator SetDefaultPosition()
    {
        // Restores the index saved in the tone asset's file after a 0.1 second delay.
        yield return new WaitForSeconds(0.1f);
        SetPosition(GetComponent<ToneSetter>().tone.SliderPosition);
    }

    ToScreenResolutionConverter toScreenResolutionConverter = new ToScreenResolutionConverter();
    /// <summary>
    /// Places the knob at stop positionIndex, picks the matching clip, resizes the bar and writes
    /// the index to the file. Bar width is the knob's canvas x minus the first stop's x, so index 0
    /// gives width 0.
    /// </summary>
    protected void SetPosition(int positionIndex)
    {
        GetComponent<Image>().transform.position = sliderPositions.GetVector3(positionIndex, canvasRectTransform);
        GetComponent<ToneSetter>().SetTone(positionIndex);
        bar.SetBarWidth(CurrentConvertedXPosition() - sliderPositions.sliderPositions[0].x);
        currentPosition = positionIndex;
        GetComponent<ToneSetter>().tone.SliderPosition = positionIndex;
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = CovertedMousePosition();

        // While dragging, only the ends snap: at or left of the first stop the knob jumps to index
        // 0, and at or past the last stop it jumps to the last index. Between them it follows the
        // pointer freely.
        if (toCanvasScaleConverter.ConvertedToCanvasXPos(transform.position.x) <= sliderPositions.sliderPositions[0].x) SetPosition(0);

        else if (toCanvasScaleConverter.ConvertedToCanvasXPos(transform.position.x) >= sliderPositions.sliderPositions[sliderPositions.sliderPositions.Length - 1].x)
            SetPosition(sliderPositions.sliderPositions.Length - 1);

        bar.SetBarWidth(CurrentConvertedXPosition() - sliderPositions.sliderPositions[0].x);
    }

    Vector3 CovertedMousePosition()
    {
        Vector3 pos = transform.position;
        pos.x = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
        return pos;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Scans from the last stop down and takes the first stop whose x − 50 lies left of the
        // knob. With stops at 0, 100 and 200, a knob at 160 picks index 2 and one at 40 picks
        // index 0.
        for (int i = sliderPositions.sliderPositions.Length - 1; i >= 0; i--)
        {
            if (toCanvasScaleConverter.ConvertedToCanvasXPos(transform.position.x) > sliderPositions.sliderPositions[i].x - 50)
            {
                SetPosition(i);
                break;
            }
        }
        CheckConditions();
    }

    protected virtual void CheckConditions()
    {

    }

    public float CurrentConvertedXPosition() { return toCanvasScaleConverter.ConvertedToCanvasXPos(transform.position.x); }
}
