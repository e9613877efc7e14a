/*
 * Asset holding a shared BambikStates value that several objects can read.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "BambikState")]
public class BambikCurrentState : ScriptableObject
{
	public BambikStates bambikState;
}
