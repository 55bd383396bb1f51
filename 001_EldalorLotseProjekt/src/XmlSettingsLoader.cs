/*
 * Reads a settings XML file into a ModuleRegistry. Every element is examined: its value attribute,
 * whose name comes from StringTable, is decoded by SettingsCodec when it is not empty. The element
 * named ModuleRegistry.ConfigKey creates the registry, and each of the four known child names
 * stores a new config object under its LicenseStatus key. Entries are added to the registry
 * created before them, so the registry element must come first. A repeated child element replaces
 * the earlier entry, and unknown elements are ignored.
 */
using System.Xml;

internal sealed class XmlSettingsLoader
{
    private XmlReader _reader;
    private ModuleRegistry _registry;
    private string _path = string.Empty;

    internal XmlSettingsLoader(string path)
    {
        _path = path;
    }

    internal ModuleRegistry LoadXml()
    {
        // The using block disposes the reader at the end, although the field still refers to it
        // afterwards.
        using (_reader = XmlReader.Create(_path))
        {
            while (_reader.Read())
            {
                if (_reader.NodeType == XmlNodeType.Element)
                {
                    // GetAttribute returns null when the attribute is absent; null skips decoding
                    // and is passed on as it is.
                    string value = _reader.GetAttribute(StringTable.Get(-731830361));
                    if (!string.IsNullOrEmpty(value))
                    {
                        value = SettingsCodec.Decode(value);
                    }

                    if (_reader.Name == ModuleRegistry.ConfigKey)
                    {
                        // A second registry element would start a new registry, dropping the
                        // entries read before it.
                        _registry = CreateRegistry();
                    }
                    else if (_reader.Name == SessionScope.StateKey)
                    {
                        _registry.GetEntries()[LicenseStatus.SessionScopeKey] = CreateSessionScope(value);
                    }
                    else if (_reader.Name == ProjectConfig.ConfigKeyName)
                    {
                        _registry.GetEntries()[LicenseStatus.ProjectConfigKey] = CreateProjectConfig(value);
                    }
                    else if (_reader.Name == SheetConfig.SheetConfigKeyName)
                    {
                        _registry.GetEntries()[LicenseStatus.SheetConfigKey] = CreateSheetConfig(value);
                    }
                    else if (_reader.Name == TextSetting.ElementName)
                    {
                        _registry.GetEntries()[LicenseStatus.TextSettingKey] = CreateTextSetting(value);
                    }
                }
            }
        }
        // Null when the file contains no element named ModuleRegistry.ConfigKey.
        return _registry;
    }

    private TextSetting CreateTextSetting(string value)
    {
        return new TextSetting(value);
    }

    private SessionScope CreateSessionScope(string value)
    {
        return new SessionScope(value);
    }

    private SheetConfig CreateSheetConfig(string value)
    {
        return new SheetConfig(value);
    }

    private ProjectConfig CreateProjectConfig(string value)
    {
        return new ProjectConfig(value);
    }

    private ModuleRegistry CreateRegistry()
    {
        return new ModuleRegistry();
    }
}
