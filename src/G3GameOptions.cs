/*
 * Asset storing Game3 settings: how many words to remember, how many objects, the distractor's
 * time and the distractor's type. They are serialized for editing in the Inspector and can be read
 * or changed at runtime through the properties.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Game3/GameOptions")]
public class G3GameOptions : ScriptableObject
{
	[SerializeField] int numberOfWordsToRemember;
	[SerializeField] int numberOfObjects;
	[SerializeField] int timeOfDistractor;
	[SerializeField] G3DistractorTypes distractorType;

	public int NumberOfWordsToRemember { get => numberOfWordsToRemember; set => numberOfWordsToRemember = value; }
	public int NumberOfObjects { get => numberOfObjects; set => numberOfObjects = value; }
	public int TimeOfDistractor { get => timeOfDistractor; set => timeOfDistractor = value; }
	public G3DistractorTypes DistractorType { get => distractorType; set => distractorType = value; }
}
