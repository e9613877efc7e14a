/*
 * Asset holding one shared G4TwoElementsSequences value.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Game4/TwoElementsSequences")]
public class TwoElementsSequenceVariable : ScriptableObject {
    public G4TwoElementsSequences value;
}
