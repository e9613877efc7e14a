/*
 * Asset that stores a Canvas reference so objects can share it through a property.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Variables/Canvas")]
public class CanvasVariable : ScriptableObject
{
	[SerializeField] private Canvas canvas;

	public Canvas Canvas { get => canvas; set => canvas = value; }
}
