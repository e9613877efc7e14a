/// <summary>
/// Three values: twoElementSequences, threeElementSequences and theSameDiffrent, in that order.
/// </summary>
public enum G4Options
{
    twoElementSequences,
    threeElementSequences,
    theSameDiffrent
}
