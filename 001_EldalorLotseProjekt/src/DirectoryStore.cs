/// <summary>
/// The data folder that holds one workspace folder per user.
/// </summary>
internal sealed class DirectoryStore
{
    private string _rootPath;

    public DirectoryStore(string rootPath)
    {
        _rootPath = rootPath;
    }

    /// <summary>
    /// The folder of the named workspace; an empty name gives the data folder itself.
    /// </summary>
    public string GetFullPath(string name)
    {
        return System.IO.Path.Combine(_rootPath, name);
    }
}
