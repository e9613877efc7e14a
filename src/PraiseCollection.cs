/*
 * Asset grouping feedback clips: short and long praise, wrong-answer remarks, correct and wrong
 * answer sounds, and a prompt. Its volume fields are limited to 0–1 in the Inspector.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Collections/PraiseSoundCollection")]
public class PraiseCollection : ScriptableObject
{
	public AudioClip[] shortPraises;
	public AudioClip[] longPraises;
	public AudioClip[] wrongAnswersCommentary;
	public AudioClip correctAnswerSound;
	public AudioClip wrongAnswerSound;
	public AudioClip listenCarefully;

	[Range(0f, 1f)] public float correctAnswerSoundVolume;
	[Range(0f, 1f)] public float wrongAnswerSoundVolume;
}
