/*
 * Swaps a square Image's sprite. It goes back to the default whenever the component is enabled,
 * and ChangeSprite sets the correct-answer or wrong-answer sprite according to the shared
 * ifCorrectAnswer flag.
 */
using UnityEngine.UI;
using UnityEngine;

[RequireComponent(typeof(Image))]
public class SquareColorChangerG2 : MonoBehaviour
{
	public Sprite defaultSquare;
	public Sprite correctAnswerSquare;
	public Sprite wrongAnswerSquare;
	public BoolVariable ifCorrectAnswer;

	private void OnEnable()
	{
		BackToDefaultSprite();
	}

	public void BackToDefaultSprite()
	{
		GetComponent<Image>().sprite = defaultSquare;
	}

	public void ChangeSprite()
	{
		if (ifCorrectAnswer.value)
		{
			GetComponent<Image>().sprite = correctAnswerSquare;
		}
		else
		{
			GetComponent<Image>().sprite = wrongAnswerSquare;
		}
	}
}
