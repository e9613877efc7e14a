using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Asset holding a list of RectTransform references.
/// </summary>
[CreateAssetMenu(menuName = "Game4/RectTransforms")]
public class RectTransforms : ScriptableObject
{
	public List<RectTransform> rectTransforms;
}
