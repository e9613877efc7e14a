/*
 * Asset holding an array of sprites.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Collections/Sprites")]
public class SpriteCollection : ScriptableObject
{
	public Sprite[] sprites;
}
