/*
 * Returns the setting value when the static one is unset: null for any type, or null or empty for
 * strings. For non-nullable value types the null check is always false, so the static value is
 * returned.
 */
using UnityEngine;

public class StaticVariablesHandler
{
	public T SetVariableStatic<T>(T staticVariable, T settingVariable)
	{
		if (staticVariable == null)
		{
			return settingVariable;
		}

		return staticVariable;
	}

	public string SetStaticString(string staticString, string settingString)
	{
		if (staticString == null || staticString == "")
		{
			return settingString;
		}

		return staticString;
	}
}
