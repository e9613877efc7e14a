/*
 * Asset holding one shared G4Options value.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Game4/G4Option")]
public class G4Option : ScriptableObject
{
	public G4Options value;
}
