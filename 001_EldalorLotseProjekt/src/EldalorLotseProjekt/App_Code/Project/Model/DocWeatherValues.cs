/*
 * Loads weather value definitions from a per-language XML file into a static list that is shared
 * by all callers and cached per culture. Configurations holds the lock, compares the cached
 * culture with the session culture and reloads through LoadConfig when they differ. LoadConfig
 * reads the symcon item definitions, then appends one generated entry per virtual output.
 * FindByValueType looks entries up by value type. DocWeatherValueConf is the plain holder for one
 * entry, and keeps decimal places as text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Linq;
using System.Globalization;
using System.Xml.Serialization;

namespace EldalorLotseProjekt.App_Code.Project.Model
{
  public class DocWeatherValueConf
  {
    public DocWeatherValueConf(
      BelviVel.EldalorDocWeatherValues.eType type,
      string valueType,
      string name,
      string defaultLabel,
      string unit0,
      string unit1,
      string undefinedLabel,
      string decimalPlaces,
      string icon,
      string symCon)
    {
      Type = type;
      ValueType = valueType;
      Name = name;
      DefaultLabel = defaultLabel;
      Unit0 = unit0;
      Unit1 = unit1;
      UndefinedLabel = undefinedLabel;
      DecimalPlaces = decimalPlaces;
      Icon = icon;
      SymCon = symCon;
    }

    public BelviVel.EldalorDocWeatherValues.eType Type
    {
      get { return type; }
      set { type = value; }
    }

    public string ValueType
    {
      get { return valueType; }
      set { valueType = value; }
    }

    public string Name
    {
      get { return name; }
      set { name = value; }
    }

    public string DefaultLabel
    {
      get { return defaultLabel; }
      set { defaultLabel = value; }
    }

    public string Unit0
    {
      get { return unit0; }
      set { unit0 = value; }
    }

    public string Unit1
    {
      get { return unit1; }
      set { unit1 = value; }
    }

    public string UndefinedLabel
    {
      get { return undefinedLabel; }
      set { undefinedLabel = value; }
    }

    public string DecimalPlaces
    {
      get { return decimalPlaces; }
      set { decimalPlaces = value; }
    }

    public string Icon
    {
      get { return icon; }
      set { icon = value; }
    }

    public string SymCon
    {
      get { return symCon; }
      set { symCon = value; }
    }

    private BelviVel.EldalorDocWeatherValues.eType type;
    private string valueType;
    private string name;
    private string defaultLabel;
    private string unit0;
    private string unit1;
    private string undefinedLabel;
    private string decimalPlaces;
    private string icon;
    private string symCon;
  }

  public partial class DocWeatherValueConfs
  {
    #region logging

    private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(DocWeatherValueConfs));

    #endregion

    #region members

    /// <summary>
    /// Static, so one session switching culture reloads the list for every session.
    /// </summary>
    private static List<DocWeatherValueConf> docConfs = new List<DocWeatherValueConf>();

    /// <summary>
    /// Null until the first load, which forces Configurations to load on first access.
    /// </summary>
    private static System.Globalization.CultureInfo currentCulture = null;

    /// <summary>
    /// Guards the list and its culture, so a request never reads one while another reloads them.
    /// </summary>
    private static readonly object syncRoot = new object();

    /// <summary>
    /// Decimal places of a weather value whose definition names none.
    /// </summary>
    private const string DecimalPlaces = "0";

    #endregion

    /// <summary>
    /// Provides access to the current configured weather values (from the configuration file).
    /// </summary>
    public static IList<DocWeatherValueConf> Configurations
    {
      get
      {
        lock (syncRoot)
        {
          // Example: the cache holds "de-DE" and the session asks for "en-US", so the list is
          // reloaded.
          if (docConfs != null && currentCulture != null &&
              currentCulture.Name == SessionState2.GetCulture().Name)
          {
            return docConfs;
          }

          // currentCulture is set before loading, so after a failed load the same culture returns
          // whatever list was held before, without retrying.
          LoadConfig();

          return docConfs;
        }
      }
    }

    private static void LoadConfig()
    {
      try
      {
        currentCulture = SessionState2.GetCulture();

        // Example: culture "de-DE" gives the "DE" subfolder of SymconFolder, which then holds the
        // configuration file.
        string F_Pfad = System.IO.Path.Combine(AppPaths.SymconFolder, currentCulture.TwoLetterISOLanguageName.ToUpper());

        F_Pfad = Path.Combine(F_Pfad, BelviVel.EldalorDocWeatherValues.Tags.CONFIG_XML_FILE_NAME);

        XDocument doc = XDocument.Load(F_Pfad);

        IEnumerable<DocWeatherValueConf> symValues = LoadSymconItemsConfiguration(doc.Root);
        IEnumerable<DocWeatherValueConf> virtValues = LoadVirtualOutletsConfiguration(doc.Root);

        // ToList runs the deferred Select inside the try, so a missing required attribute throws
        // here and is logged rather than escaping later from a caller.
        docConfs = symValues.Concat<DocWeatherValueConf>(virtValues).ToList(); ;
      }
      catch (Exception exc)
      {
        logger.Error(exc);
      }
    }

    private static IEnumerable<DocWeatherValueConf> LoadSymconItemsConfiguration(XElement root)
    {
      IEnumerable<DocWeatherValueConf> weatherValues = new List<DocWeatherValueConf>();

      XElement weatherSymElement = root.Element(BelviVel.EldalorDocWeatherValues.Tags.XML_WEATHER_SYM_ELEMENTS);

      if (weatherSymElement != null)
      {
        IEnumerable<XElement> items = weatherSymElement.Descendants(BelviVel.EldalorDocWeatherValues.Tags.XML_SYMCON_ELEMENT);

        // Deferred; Descendants also matches symcon elements nested at any depth.
        weatherValues = items.Select<XElement, DocWeatherValueConf>(HandleDocSymconElement);
      }

      return weatherValues;
    }

    /// <summary>
    /// Falls back to the default only when the attribute is absent; a present but empty attribute
    /// returns an empty string.
    /// </summary>
    private static string GetXmlAttributeValue(XElement element, string attributeName, string defaultVal)
    {
      XAttribute attrib = element.Attribute(attributeName);
      string result = defaultVal;

      if (attrib != null)
      {
        result = attrib.Value;
      }

      return result;
    }

    private static IEnumerable<DocWeatherValueConf> LoadVirtualOutletsConfiguration(XElement root)
    {
      IList<DocWeatherValueConf> weatherVirtualOutputValueConfs = new List<DocWeatherValueConf>();

      XElement weatherVirtOutputElement = root.Element(BelviVel.EldalorDocWeatherValues.Tags.XML_WEATHER_VIRTUAL_OUTPUT_ELEMENTS);

      if (weatherVirtOutputElement != null)
      {
        // The count attribute is required; when it is absent, Value throws and LoadConfig catches
        // and logs the exception.
        string numberOfAvailableVirtualOutputs = weatherVirtOutputElement.Attribute(BelviVel.EldalorDocWeatherValues.Tags.XML_ATTRIB_NUMBER_OF_AVAIL_VIRT_OUTPUTS).Value;

        // Used when the attribute's text is not a valid integer; a negative count produces no
        // entries.
        int numberOfVirtualOutputs = 8;

        try
        {
          numberOfVirtualOutputs = Convert.ToInt32(numberOfAvailableVirtualOutputs);
        }
        catch (Exception) { }

        // The name starts as the tag constant and is replaced by the value name of the first
        // symcon child, if there is one; later children are ignored.
        string defaultVirtualOutputNameTemplate = BelviVel.EldalorDocWeatherValues.Tags.XML_WEATHER_VIRTUAL_OUTPUT_ELEMENTS;

        IEnumerable<XElement> items = weatherVirtOutputElement.Descendants(
          BelviVel.EldalorDocWeatherValues.Tags.XML_SYMCON_ELEMENT
          );

        if (items != null)
        {
          XElement firstElement = items.FirstOrDefault<XElement>();

          if (firstElement != null)
          {
            defaultVirtualOutputNameTemplate = firstElement.Attribute(
            BelviVel.EldalorDocWeatherValues.Tags.XML_ATTRIB_VALUE_NAME
            ).Value;
          }
        }

        //default configuration
        for (int i = 0; i < numberOfVirtualOutputs; ++i)
        {
          // Value types get 1-based suffixes; a count of 3 yields suffixes 1, 2 and 3, each using
          // the template as both name and label.
          weatherVirtualOutputValueConfs.Add(
            new DocWeatherValueConf(
              BelviVel.EldalorDocWeatherValues.eType.VIRT_OUTPUT,
              BelviVel.EldalorDocWeatherValues.Tags.XML_WEATHER_VIRTUAL_OUTPUT + (i + 1),
              defaultVirtualOutputNameTemplate,
              defaultVirtualOutputNameTemplate,
              string.Empty,
              string.Empty,
              string.Empty,
              DecimalPlaces,
              string.Empty,
              string.Empty)
          );
        }
      }

      return weatherVirtualOutputValueConfs;
    }

    private static BelviVel.EldalorDocWeatherValues.eType ParseWeatherValueType(string type)
    {
      // Any type text that matches neither the input tag nor the output tag becomes VIRT_OUTPUT.
      BelviVel.EldalorDocWeatherValues.eType ret = BelviVel.EldalorDocWeatherValues.eType.VIRT_OUTPUT;

      if (type == BelviVel.EldalorDocWeatherValues.Tags.WEATHER_TYPE_INPUT_VALUE)
      {
        ret = BelviVel.EldalorDocWeatherValues.eType.INPUT_VALUE;
      }
      else if (type == BelviVel.EldalorDocWeatherValues.Tags.WEATHER_TYPE_OUPUT_VALUE)
      {
        ret = BelviVel.EldalorDocWeatherValues.eType.OUTPUT_VALUE;
      }

      return ret;
    }

    /// <summary>
    /// Returns the first entry with a matching ValueType, or null. Reading Configurations may
    /// reload the list first.
    /// </summary>
    internal static DocWeatherValueConf FindByValueType(string valuesType)
    {
      DocWeatherValueConf weatherCfg = null;

      IList<DocWeatherValueConf> docConfs = DocWeatherValueConfs.Configurations;

      foreach (DocWeatherValueConf cfg in docConfs)
      {
        if (cfg.ValueType == valuesType)
        {
          weatherCfg = cfg;

          break;
        }
      }

      return weatherCfg;
    }

    /// <summary>
    /// Attributes read through Value are required and throw when missing. Unit0 takes the unit-0
    /// label attribute if present, then the plain unit-0 attribute, then empty. The sym value type
    /// attribute fills ValueType, while the value type attribute fills SymCon.
    /// </summary>
    private static DocWeatherValueConf HandleDocSymconElement(XElement element)
    {
      return new DocWeatherValueConf(
        ParseWeatherValueType(element.Attribute(BelviVel.EldalorDocWeatherValues.Tags.XML_ATTRIB_ITEM_TYPE).Value),
        element.Attribute(BelviVel.EldalorDocWeatherValues.Tags.XML_ATTRIB_SYM_VALUE_TYPE).Value,
        element.Attribute(BelviVel.EldalorDocWeatherValues.Tags.XML_ATTRIB_VALUE_NAME).Value,
        element.Attribute(BelviVel.EldalorDocWeatherValues.Tags.XML_ATTRIB_DEFAULT_LABEL).Value,
        GetXmlAttributeValue(
          element,
          BelviVel.EldalorDocWeatherValues.Tags.XML_ATTRIB_UNIT_0_LABEL,
          GetXmlAttributeValue(element, BelviVel.EldalorDocWeatherValues.Tags.XML_ATTRIB_UNIT_0, string.Empty)
        ),
        GetXmlAttributeValue(element, BelviVel.EldalorDocWeatherValues.Tags.XML_ATTRIB_UNIT_1, string.Empty),
        element.Attribute(BelviVel.EldalorDocWeatherValues.Tags.XML_ATTRIB_UNDEFINED_LBL).Value,
        GetXmlAttributeValue(element, BelviVel.EldalorDocWeatherValues.Tags.XML_ATTIR_DECIMAL_PLACES, DecimalPlaces),
        element.Attribute(BelviVel.EldalorDocWeatherValues.Tags.XML_ATTRIB_ICON_NAME).Value,
        element.Attribute(BelviVel.EldalorDocWeatherValues.Tags.XML_ATTRIB_VALUE_TYPE).Value
      );

    }
  }
}
