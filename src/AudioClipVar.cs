/*
 * Shared asset holding an audio clip that falls back to a default, plus a slider position saved as
 * a text file named by fileName inside a settings folder under the app's persistent data path.
 */
using System;
using System.IO;
using UnityEngine;

[CreateAssetMenu(menuName = "Variables/AudioClip")]
public class AudioClipVar : ScriptableObject
{
    [SerializeField] AudioClip value_;
	[SerializeField] AudioClip defaultClip;
    string path = "/settings/sliderPositions";
	int sliderPosition;
	public string fileName;

	public int SliderPosition
	{
		get
		{
			SaveFileDirectoryExists();

			if (FileExists())
			{
				StreamReader reader = new StreamReader(FilePath());
				// Only one character is read, so positions round-trip only as the single digits 0
				// to 9; a missing file yields 0.
				char char_digit = (char)reader.Read();
				sliderPosition = (int)Char.GetNumericValue(char_digit);
				reader.Close();
			}
			else
				sliderPosition = 0;

			return sliderPosition;
		}
		set
		{
			sliderPosition = value;
			SaveFileDirectoryExists();
			// StreamWriter replaces the file's content, so the file holds just the latest
			// position.
			StreamWriter writer = new StreamWriter(FilePath());
			writer.Write(sliderPosition);
			writer.Close();
		}
	}

    string FilePath() { return Application.persistentDataPath + path + "/" + fileName + ".txt"; }
    bool FileExists() { return File.Exists(FilePath());}
    void SaveFileDirectoryExists()
    {
        if (!Directory.Exists(Application.persistentDataPath + path))
			Directory.CreateDirectory(Application.persistentDataPath + path);
    }

    public AudioClip Value
    {
        // A null clip is replaced by defaultClip, and that choice is kept in value_ for later
        // reads.
        get
        {
            if (value_ == null)
                value_ = defaultClip;

            return value_;
        }
        set
        {
            value_ = value;
        }
    }


}
