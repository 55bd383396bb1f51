/// <summary>
/// configuration scope of the session state
/// </summary>
internal sealed class SessionScope : ConfigBase
{
    /// <summary>
    /// Without a key, the scope is opened under the key held by LicenseStatus.
    /// </summary>
    internal SessionScope()
    {
        oi(LicenseStatus.pk);
    }

    internal SessionScope(string key)
    {
        oi(key);
    }

    /// <summary>
    /// Session key of this scope, read from the string table.
    /// </summary>
    internal static readonly string StateKey = StringTable.ajh(-731830316);
}
