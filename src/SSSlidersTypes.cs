/// <summary>
/// Two values: LONG and SHORT, declared in that order.
/// </summary>
public enum SSSlidersTypes
{
    LONG,
    SHORT
}
