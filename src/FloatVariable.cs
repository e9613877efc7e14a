/*
 * Asset holding one shared float value.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Variables/Float")]
public class FloatVariable : ScriptableObject
{
    public float value;
}
