using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The users of the application. A user is a folder of the data directory that holds the user's
/// projects and the password file; the user's UserAccount reads both.
/// </summary>
internal sealed class UserRepository : IEnumerable<UserAccount>
{
    private DirectoryStore _store;
    /// <summary>
    /// The data directory itself, whose subfolders are the users.
    /// </summary>
    private WorkspaceDirectories _users;

    /// <summary>
    /// Creates the data directory and the folders of the default user and of the default role's
    /// user when they are missing.
    /// </summary>
    public UserRepository(string dataDir, string defaultUser, string defaultRole)
    {
        Directory.CreateDirectory(dataDir);
        _store = new DirectoryStore(dataDir);
        _users = new WorkspaceDirectories(_store, string.Empty);
        CreateAndSaveUser(defaultUser);
        CreateAndSaveUser(defaultRole);
    }

    /// <summary>
    /// The store of an existing user, read fresh from its folder, or null for an unknown name.
    /// </summary>
    internal UserAccount LoadUser(string name)
    {
        if (!IsUserName(name) || !_users.Exists(name))
        {
            return null;
        }
        return new UserAccount(new WorkspaceDirectories(_store, name), name);
    }

    /// <summary>
    /// False when the name is taken or the folder cannot be made.
    /// </summary>
    internal bool CreateAndSaveUser(string name)
    {
        if (!IsUserName(name))
        {
            return false;
        }
        return !_users.Exists(name) && _users.Create(name) != null;
    }

    internal bool Rename(string oldName, string newName)
    {
        if (!IsUserName(oldName) || !IsUserName(newName))
        {
            return false;
        }
        return _users.Rename(oldName, newName);
    }

    /// <summary>
    /// Removes the user's folder with all its projects.
    /// </summary>
    internal bool Delete(string name)
    {
        if (!IsUserName(name))
        {
            return false;
        }
        return _users.Delete(name);
    }

    public IEnumerator<UserAccount> GetEnumerator()
    {
        foreach (string name in _users.ListDirectories())
        {
            UserAccount user = LoadUser(name);
            if (user != null)
            {
                yield return user;
            }
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    /// <summary>
    /// A user name must name one folder directly inside the data directory.
    /// </summary>
    private static bool IsUserName(string name)
    {
        return !string.IsNullOrEmpty(name) && name != "." && name != ".."
            && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
    }
}
