using BelviVel;

/// <summary>
/// Holds only one value, the name, which is null until it is set.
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

    /// <summary>
    /// Callers read and write the same value (licence state, key or text) under these names.
    /// </summary>
    internal string GetValue()
    {
        return name;
    }

    internal void SetValue(string value)
    {
        name = value;
    }

    internal void oi(string value)
    {
        name = value;
    }

    internal string getLicenseState()
    {
        return name;
    }

    internal void setLicenseState(string value)
    {
        name = value;
    }
}
