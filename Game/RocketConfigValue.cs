/// <summary>
/// A remote setting's value as the remote config service gives it, a string read as its type.
/// </summary>
public struct RocketConfigValue
{
    private readonly string value;

    public RocketConfigValue(string value)
    {
        this.value = value;
    }

    public bool BooleanValue
    {
        get { return value == "true"; }
    }

    public long LongValue
    {
        get { long number; long.TryParse(value, out number); return number; }
    }

    public string StringValue
    {
        get { return value; }
    }
}
