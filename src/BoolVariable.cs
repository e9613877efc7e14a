/*
 * Shared bool asset; SetValueTrue lets it be set to true from a parameterless call.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Variables/Bool")]
public class BoolVariable : ScriptableObject
{
	public bool value;

	public void SetValueTrue()
	{
		value = true;
	}

}
