/*
 * Asset holding one shared G4SameDiffrentSequences value.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Game4/SameDifrrentSequences")]
public class SameDiffrentSequenceVariable : ScriptableObject {
    public G4SameDiffrentSequences value;
}
