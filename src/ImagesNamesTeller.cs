using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Speaks image names in list order and opens a timed answer window for each, then plays the
/// decided comment and raises EndOfTellingPraise.
/// </summary>
public class ImagesNamesTeller : MonoBehaviour
{
    public UnityEvent currentlyActiveImageChanged;
    public UnityEvent EndOfTellingPraise;
    
    [SerializeField] public AudioSource audioSource;
    [SerializeField] public AudioSource audioSourceCommand; 

    [SerializeField] public ListOfIndexes indexesInRandomOrder;

    [SerializeField] public IntVariable currentlyActiveImageIndex;
    [SerializeField] public IntVariable correctAnswers;
    [SerializeField] public float minDelay;
    [SerializeField] public float maxDelay;
    [SerializeField] public float timeForAnswer; 
    [SerializeField] public float timeAfterImageNameToEnableWhiteSquareButton; 
    [SerializeField] public float timeBeforeLongPraise; 
    [SerializeField] public float delayAfterShortComment;
    [SerializeField] public ButtonDisabler whiteSquareButtonDisabler;
    private ImageAndSoundNamesList imagesAndSoundsNames;
    [SerializeField] public PraisesController praisesController;
    [SerializeField] public BoolVariable answerGiven;
    
    

    private float timeForAnswerLeft;
    


    public ImageAndSoundNamesList ImagesAndSoundsNames
    {
        set { imagesAndSoundsNames = value; }
    }

    private void OnEnable()
    {
        // Invoke funkcji Coroutine starter, ktora uruchamia Corutyne poczekawszy na dlugosc clipu, nastepnie startuje Courutyne ktora pokazuje obrazki po kolei
        Invoke("CoroutineStarter", audioSourceCommand.clip.length + 4);

    }

    void Update()
    {
        // Counts down every frame, even below zero; only the answer window reads it.
        timeForAnswerLeft -= Time.deltaTime;
    }

    // sprawdza czy nadrzedny element jest uruchomiony i jak jest odpala sama funkcje
    private void CoroutineStarter()
    {
        // activeSelf checks only the parent's own flag, not whether it is active in the hierarchy.
        if (transform.parent.gameObject.activeSelf)
        {
            StartCoroutine(SayNameWithRandomDelayAfter());
        }
    }

    /// <summary>
    /// Funkcja powinna zostać uruchomiona gdy obrazek zostanie wczytany na canvas,
    /// losuje opóżnienie, po którym wypowie nazwę obrazka i dźwięk
    /// wywoła event CurrentlyActiveImageChanged
    /// </summary>
    /// <returns></returns>
    private IEnumerator SayNameWithRandomDelayAfter()
    {
        // The outer loop replays the whole list when it runs out before five correct answers.
        while (correctAnswers.value<5)
        {
            if (transform.parent.gameObject.activeSelf == false)
                break; // jesli obiekt nadrzedny nie zostil wlaczony to zakoncze poki co
            foreach (var index in indexesInRandomOrder.IndexesInRightOrder)
            {
                if (correctAnswers.value == 5)
                    break;
                if (transform.parent.gameObject.activeSelf == false)
                    break;
                yield return new WaitForSeconds(UnityEngine.Random.Range(minDelay, maxDelay)); //wystartuj obrazek
                audioSource.clip = imagesAndSoundsNames.LoadImageAndSoundAtIndex(index).audioClip;
                audioSource.Play();
                currentlyActiveImageIndex.value = index;
                currentlyActiveImageChanged.Invoke();
                yield return new WaitForSeconds(timeAfterImageNameToEnableWhiteSquareButton);
                // Cleared only after the enable delay, so any flag set earlier is discarded.
                answerGiven.value = false;
                whiteSquareButtonDisabler.EnableButton(); //Tutaj wlącz na wszelki wypadek  guzik bo bambik mówi że usłyszał.
                
                timeForAnswerLeft = timeForAnswer;
                // A timeForAnswer of zero or less ends the wait at its first check.
                yield return new WaitUntil(()=> answerGiven.value || timeForAnswerLeft <=0); // jak theTimeToAnswer = 0 to wyjscie
                whiteSquareButtonDisabler.DisableButton(); //jesli wcisnie przycisk a ten funkcjansównie finalnie zrobi disable to da mu szanse powiedzec mu komentarz xD

                // Read after the wait, so it reflects a click that came in time.
                if (GetComponent<IfCorrectDecider>().DecideAboutComment() == PraisePlayerCommands.LongPraise)
                {
                    yield return new WaitForSeconds(timeBeforeLongPraise);
                }
                praisesController.PlayPraise(GetComponent<IfCorrectDecider>().DecideAboutComment());
                if (GetComponent<IfCorrectDecider>().DecideAboutComment() != PraisePlayerCommands.None)
                {
                    // None plays nothing, so there is no wait for a clip.
                    yield return new WaitForSeconds(praisesController.CurrentAudioLength + delayAfterShortComment);
                }
                // Raised for every image, even with no click; Game1Looper and SquareColorChanger
                // listen for it.
                EndOfTellingPraise.Invoke();

            }
        }
    }
}
