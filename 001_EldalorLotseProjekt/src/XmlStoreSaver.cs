/*
 * Writes a ModuleRegistry to an XML file: a root element named ModuleRegistry.ConfigKey, then one
 * child per non-null entry, named by its key and carrying the SettingsCodec-encoded value in the
 * attribute that XmlSettingsLoader reads. Any existing file is deleted first. Any exception makes
 * TrySaveXml return false instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

internal sealed class XmlStoreSaver
{
    private XmlWriter _writer;
    private ModuleRegistry _registry;
    private string _path = string.Empty;

    internal XmlStoreSaver(string path, ModuleRegistry registry)
    {
        if (string.IsNullOrEmpty(path))
        {
            // An empty path returns before the registry is stored, so both fields keep their
            // defaults.
            return;
        }
        _path = path;
        if (registry == null)
        {
            return;
        }
        _registry = registry;
    }

    internal bool TrySaveXml()
    {
        try
        {
            if (File.Exists(_path))
            {
                // The old file is removed before the new one is opened, so a failure after this
                // point does not bring it back.
                File.Delete(_path);
            }
            using (_writer = XmlWriter.Create(_path))
            {
                _writer.WriteStartDocument();
                _writer.WriteStartElement(ModuleRegistry.ConfigKey);
                foreach (KeyValuePair<string, ConfigBase> entry in _registry.GetEntries())
                {
                    string name = entry.Key;
                    ConfigBase config = entry.Value;
                    // Entries with a null value are skipped and so are missing when the file is
                    // read back.
                    if (config != null)
                    {
                        _writer.WriteStartElement(name);
                        _writer.WriteAttributeString(StringTable.Get(-731830361), SettingsCodec.Encode(config.GetValue()));
                        _writer.WriteEndElement();
                    }
                }
                _writer.WriteEndElement();
                _writer.WriteEndDocument();
                // Returning inside the using block still disposes, and so flushes, the writer
                // before the caller sees true.
                return true;
            }
        }
        catch (Exception)
        {
        }
        return false;
    }
}
