/// <summary>
/// Two values, HIGH then LOW, so HIGH is 0.
/// </summary>
public enum G4SoundsTypes
{
    HIGH,
    LOW
}
