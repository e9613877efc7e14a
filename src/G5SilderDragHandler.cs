using UnityEngine;

/// <summary>
/// Slider paired with another slider. After a release, a LONG slider is pushed up to the other
/// slider's index if it sits below it, and any other type is pulled down to that index if it sits
/// above it.
/// </summary>
public class G5SilderDragHandler : G4SliderDragHandler
{
	public G4SliderDragHandler slider;
	[SerializeField] SSSlidersTypes sliderType;

	protected override void CheckConditions()
	{
		if (sliderType == SSSlidersTypes.LONG)
		{
			if (currentPosition < slider.currentPosition)
				SetPosition(slider.currentPosition);
		}
		else
		{
			if (currentPosition > slider.currentPosition)
				SetPosition(slider.currentPosition);
		}
	}

}
