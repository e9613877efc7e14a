/// <summary>
/// Two values: digits and melody, declared in that order.
/// </summary>
public enum G3DistractorTypes
{
    digits,
    melody
}
