using BelviVel;

/// <summary>
/// Holds only a name, which is null until SetName is called.
/// </summary>
internal class ConfigBase
{
    private string name;

    internal string GetName()
    {
        return name;
    }

    internal void SetName(string value)
    {
        name = value;
    }
}
