/// <summary>
/// An int value of the player's economy (a price), read through Value.
/// </summary>
public class IntProfile
{
    public int Value { get; set; }

    public IntProfile(int value)
    {
        Value = value;
    }
}
