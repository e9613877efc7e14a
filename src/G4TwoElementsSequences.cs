/// <summary>
/// The four ordered pairs of HIGH and LOW, with the first element varying slowest.
/// </summary>
public enum G4TwoElementsSequences
{
    HIGH_HIGH,
    HIGH_LOW,
    LOW_HIGH,
    LOW_LOW
}
