/// <summary>
/// G4 option button for two-element sequences, adding nothing to G4Button.
/// </summary>
public class TwoElementsButton : G4Button
{

}
