/*
 * Asset holding one shared int value.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Variables/Int")]
public class IntVariable : ScriptableObject
{
    public int value;
}
