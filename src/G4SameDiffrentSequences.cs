/// <summary>
/// Holds just two values, SAME and DIFFRENT, in that order.
/// </summary>
public enum G4SameDiffrentSequences
{
    SAME,
    DIFFRENT
}
