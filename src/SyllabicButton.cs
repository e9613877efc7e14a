/*
 * On click, gives one names list to the image chooser, the first game's lottery and the names
 * teller, so all three use the same images and sounds. The click must happen before the lottery is
 * enabled, because the lottery reads the list in OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class SyllabicButton : MonoBehaviour
{
    [SerializeField] public ImageAndSoundNamesList imageAndSoundNamesList;
    [SerializeField] public ImageChoser imageChoser;
    [SerializeField] public ImagesNamesTeller imageNamesTeller;
    [SerializeField] public Game1ImagesLottery game1ImagesLottery;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            SetSyllabicSetting();
        });
    }

    private void SetSyllabicSetting()
    {
        imageChoser.ImagesAndSoundsNames = imageAndSoundNamesList;
        game1ImagesLottery.ImagesAndSoundsNames = imageAndSoundNamesList;
        imageNamesTeller.ImagesAndSoundsNames = imageAndSoundNamesList;
    }
}
