/*
 * Base class for settings buttons that share a static flag array and static game options. A click
 * lets the subclass record its option and show a marker image loaded from the shared folder. Once
 * every flag is set, the click asks the game looper to start the exercise. Awake passes the static
 * options and folder through StaticVariablesHandler along with this instance's values, then writes
 * the results back into the instance fields.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Linq;

[RequireComponent(typeof(Button))]
public abstract class G3OptionButton : MonoBehaviour
{
    /// <summary>
    /// Four flags shared by all option buttons. Slot 0 belongs to the word count and slot 1 to the
    /// object count. The exercise starts only when all four are true.
    /// </summary>
    protected static bool[]
        optionsSet = new bool[4];
    StaticVariablesHandler
        staticVariableHandler = new StaticVariablesHandler();
    [SerializeField] public G3GameOptions gameOptionsToSet = default;
    [SerializeField] public string folderNameToSet = default;
    [SerializeField] public string distinctionImageName = default;
    [SerializeField] public Image image = default;
    static string folderName;
    protected static G3GameOptions gameOptions;

    protected abstract void SetOption();

    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() => HandleButtonSet());
        gameOptions = staticVariableHandler.SetVariableStatic(gameOptions, gameOptionsToSet);
        folderName = staticVariableHandler.SetStaticString(folderName, folderNameToSet);
        gameOptionsToSet = gameOptions;
        folderNameToSet = folderName;
    }

    private void HandleButtonSet()
    {
        SetOption();
        CheckIfAllOptionsSet();
    }

    private void OnDisable()
    {
        image.enabled = false;
        // Because the array is static, disabling any option button clears every flag. Each element
        // maps to false and the array is replaced.
        optionsSet = optionsSet.Select(o => o = false).ToArray();
    }

    protected void ButtonDistinction()
    {
        Sprite
            sprite = Resources.Load<Sprite>(Path.Combine(folderName, distinctionImageName));

        // With no sprite found, the marker image is left untouched.
        if (sprite != null)
        {
            image.sprite = sprite;
            image.enabled = true;
        }
    }

    private void CheckIfAllOptionsSet()
    {
        // Checked after every click, so the click that sets the last remaining flag is the one
        // that starts the exercise.
        if (!optionsSet.Contains(false))
        {
            FindObjectOfType<G3GameLooper>().StartExcercise();
        }
    }
}
