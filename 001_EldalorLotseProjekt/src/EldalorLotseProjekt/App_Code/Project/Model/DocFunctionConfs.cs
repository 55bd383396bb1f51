using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace EldalorLotseProjekt.App_Code.Project.Model
{
  /// <summary>
  /// Configuration of one page function: technical name, shown name, default name and image.
  /// </summary>
  public class DocFunctionConf
  {
    public DocFunctionConf(string name, string displayName, string defaultName, string imageSource)
    {
      Name = name;
      DisplayName = displayName;
      DefaultName = defaultName;
      ImageSource = imageSource;
    }

    public string Name { get; private set; }

    public string DisplayName { get; private set; }

    public string DefaultName { get; private set; }

    public string ImageSource { get; private set; }
  }

  /// <summary>
  /// The configured page functions, read like the weather values from a file in the language
  /// folder of the Symcon folder and kept per culture.
  /// </summary>
  public class DocFunctionConfs
  {
    #region logging

    private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(DocFunctionConfs));

    #endregion

    internal const string CONFIG_XML_FILE_NAME = "Functions.xml";
    internal const string XML_FUNCTION_ELEMENT = "Function";
    internal const string XML_ATTRIB_NAME = "Name";
    internal const string XML_ATTRIB_DISPLAY_NAME = "DisplayName";
    internal const string XML_ATTRIB_DEFAULT_NAME = "DefaultName";
    internal const string XML_ATTRIB_IMAGE = "Image";

    private static IDictionary<string, DocFunctionConf> docConfs = new Dictionary<string, DocFunctionConf>();

    private static System.Globalization.CultureInfo currentCulture = null;

    private static readonly object syncRoot = new object();

    /// <summary>
    /// The configured functions keyed by their technical name, in file order.
    /// </summary>
    public static IDictionary<string, DocFunctionConf> FunctionConfList
    {
      get
      {
        // One request at a time, so none reads the list of another culture while it reloads.
        lock (syncRoot)
        {
          if (currentCulture != null && SessionState2.GetCulture() != null &&
              currentCulture.Name == SessionState2.GetCulture().Name)
          {
            return docConfs;
          }

          LoadConfig();

          return docConfs;
        }
      }
    }

    /// <summary>
    /// Null for a name that is not configured.
    /// </summary>
    public static DocFunctionConf GetFunctionConfByName(string name)
    {
      DocFunctionConf conf = null;

      if (name != null)
      {
        FunctionConfList.TryGetValue(name, out conf);
      }

      return conf;
    }

    /// <summary>
    /// A failed load is logged and keeps the previous list.
    /// </summary>
    private static void LoadConfig()
    {
      try
      {
        currentCulture = SessionState2.GetCulture();

        string path = Path.Combine(AppPaths.SymconFolder, currentCulture.TwoLetterISOLanguageName.ToUpper());
        path = Path.Combine(path, CONFIG_XML_FILE_NAME);

        XDocument doc = XDocument.Load(path);
        IDictionary<string, DocFunctionConf> confs = new Dictionary<string, DocFunctionConf>();

        foreach (XElement element in doc.Root.Elements(XML_FUNCTION_ELEMENT))
        {
          DocFunctionConf conf = new DocFunctionConf(
            (string)element.Attribute(XML_ATTRIB_NAME),
            (string)element.Attribute(XML_ATTRIB_DISPLAY_NAME),
            (string)element.Attribute(XML_ATTRIB_DEFAULT_NAME),
            (string)element.Attribute(XML_ATTRIB_IMAGE));

          if (!string.IsNullOrEmpty(conf.Name) && !confs.ContainsKey(conf.Name))
          {
            confs.Add(conf.Name, conf);
          }
        }

        docConfs = confs;
      }
      catch (Exception exc)
      {
        logger.Error(exc);
      }
    }
  }
}
