/// <summary>
/// Five named values: idle, good answer, bad answer, win and speaking.
/// </summary>
public enum BambikStates
{
    Idle,
    GoodAnswer,
    BadAnswer,
    Win,
    Speaking
}
