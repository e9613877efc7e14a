// The host's assets. Art and recordings are missing: every Sprite and AudioClip is a blank
// placeholder with a name (and a length for clips). Each ScriptableObject asset is made once per run,
// so its values carry over between scenes as the engine's assets do, and the Resources store is filled.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Assets
{
    static readonly Dictionary<string, object> made = new Dictionary<string, object>();

    public static readonly string[] Words = { "cat", "dog", "house", "ball", "car", "fish", "tree", "sun" };
    static readonly string[][] syllables =
    {
        new[] { "banana", "ba-na-na" }, new[] { "tomato", "to-ma-to" }, new[] { "elephant", "e-le-phant" },
        new[] { "butterfly", "but-ter-fly" }, new[] { "crocodile", "cro-co-dile" }, new[] { "umbrella", "um-brel-la" },
    };

    static T Once<T>(string key, Func<T> make)
    {
        if (!made.TryGetValue(key, out var value)) made[key] = value = make();
        return (T)value;
    }

    public static Sprite Sprite(string name) => Once("sprite " + name, () => new Sprite(name));
    public static AudioClip Clip(string name, float length = 3) => Once("clip " + name, () => new AudioClip(name, length));

    /// <summary>The ScriptableObject asset of that name, made on first use.</summary>
    public static T Get<T>(string name, Action<T> init = null) where T : ScriptableObject =>
        Once(typeof(T).Name + " " + name, () =>
        {
            var asset = ScriptableObject.CreateInstance<T>();
            asset.name = name;
            init?.Invoke(asset);
            return asset;
        });

    static ImageAndSound Picture(string folder, string name, AudioClip clip)
    {
        var item = Get<ImageAndSound>(folder + "/" + name, a => { a.sprite = Sprite(name); a.audioClip = clip; });
        item.name = name;
        Resources.Add(folder + "/" + name, item);
        return item;
    }

    public static void Make()
    {
        if (made.Count > 0) return;
        foreach (var word in Words) Picture("Words", word, Clip(word, 1));
        foreach (var s in syllables) Picture("Syllables", s[0], Clip(s[1], 1.5f));
        for (int i = 1; i <= 9; i++) Picture("Distractors", i.ToString(), Clip(i.ToString(), 0.6f));
        Picture("Distractors", "melody", Clip("melody", 30));
        for (int i = 2; i <= 6; i++) Resources.Add("Squares/" + i, Sprite(i + " squares"));
        Resources.Add("Options/chosen", Sprite("chosen"));
    }

    public static ImageAndSoundNamesList WordsList => Get<ImageAndSoundNamesList>("words", a => a.folderNames = new[] { "Words" });
    public static ImageAndSoundNamesList SyllablesList => Get<ImageAndSoundNamesList>("syllables", a => a.folderNames = new[] { "Syllables" });

    public static PraiseCollection Praises => Get<PraiseCollection>("praises", a =>
    {
        a.shortPraises = new[] { Clip("great", 1.5f), Clip("well done", 1.5f) };
        a.longPraises = new[] { Clip("fantastic, you won", 3) };
        a.wrongAnswersCommentary = new[] { Clip("try again", 1.5f), Clip("not quite", 1.5f) };
        a.correctAnswerSound = Clip("correct", 0.5f);
        a.wrongAnswerSound = Clip("wrong", 0.5f);
        a.correctAnswerSoundVolume = a.wrongAnswerSoundVolume = 0.5f;
        a.listenCarefully = Clip("listen carefully", 1.5f);
    });

    public static SoundCollection NoSpeakingSounds => Get<SoundCollection>("no speaking sounds", a => a.audioClips = new[] { Praises.correctAnswerSound, Praises.wrongAnswerSound });

    static SpriteCollection Circles(string colour) =>
        Get<SpriteCollection>(colour + " circles", a => a.sprites = Enumerable.Range(1, 10).Select(i => Sprite(colour + " circle " + i)).ToArray());
    public static SpriteCollection GreenCircles => Circles("green");
    public static SpriteCollection RedCircles => Circles("red");

    public static Sprite WhiteSquare => Sprite("white square");
    public static Sprite GreenSquare => Sprite("green square");
    public static Sprite RedSquare => Sprite("red square");

    public static BambikCurrentState BambikState => Get<BambikCurrentState>("bambik state");
    public static FloatVariable Float(string name, float value) => Get<FloatVariable>(name, a => a.value = value);
    public static IntVariable Int(string name) => Get<IntVariable>(name);
    public static BoolVariable Bool(string name) => Get<BoolVariable>(name);
    public static ListOfIndexes Indexes(string name) => Get<ListOfIndexes>(name);

    public static SoundCollection Tones => Get<SoundCollection>("tones", a => a.audioClips = Enumerable.Range(1, 8).Select(i => Clip("tone" + i, 1)).ToArray());

    public static AudioClipVar Tone(string fileName, int defaultTone) => Get<AudioClipVar>(fileName, a =>
    {
        a.fileName = fileName;
        Scenes.Set(a, "defaultClip", Tones.audioClips[defaultTone - 1]);
    });
    public static AudioClipVar LowSound => Tone("lowSound", 2);
    public static AudioClipVar HighSound => Tone("highSound", 7);

    public static SliderPositions SliderRow(string name, float y) => Get<SliderPositions>(name, a =>
        a.sliderPositions = Enumerable.Range(0, 8).Select(i => new Vector2(400 + 160 * i, y)).ToArray());

    public static CollectionOfVectorArrays PicturePositions => Get<CollectionOfVectorArrays>("picture positions", a =>
        a.collection = Enumerable.Range(2, 5).Select(count => Get<VectorsArray>("positions for " + count, v =>
            v.vectors3 = Enumerable.Range(0, count).Select(i => new Vector3(-(count - 1) * 150 + i * 300, 0, 0)).ToArray())).ToList());

    /// <summary>0 big-trees spawn, 1 small-trees spawn, 2 to 4 the three frames.</summary>
    public static VectorsArray TreePositions => Get<VectorsArray>("tree positions", a =>
        a.vectors3 = new[] { new Vector3(-700, -400, 0), new Vector3(700, -400, 0), new Vector3(-500, -108, 0), new Vector3(0, -108, 0), new Vector3(500, -108, 0) });
}
