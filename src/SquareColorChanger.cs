/*
 * Shows the answer result on the square's Image. ChangeSprite picks the correct or the wrong
 * sprite from ifCorrectAnswer, which must already hold the current result. The default sprite
 * comes back on enable and on each EndOfTellingPraise from imagesNamesTeller, so the result colour
 * stays until the praise ends.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


[RequireComponent(typeof(Image))]
public class SquareColorChanger : MonoBehaviour
{
    [SerializeField] public Sprite defaultSquare;
    [SerializeField] public Sprite correctAnswerSquare;
    [SerializeField] public Sprite wrongAnswerSquare;
    public BoolVariable ifCorrectAnswer;
    public ImagesNamesTeller imagesNamesTeller;
    
    private void Awake()
    {
        imagesNamesTeller.EndOfTellingPraise.AddListener(() =>
        {
            BackToDefaultSprite();
        });
    }
    private void OnEnable()
    {
        BackToDefaultSprite();
    }
    private void BackToDefaultSprite()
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
