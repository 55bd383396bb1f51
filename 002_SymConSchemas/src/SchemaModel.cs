/*
 * Defines the in-memory result of a schema load. SchemaModel holds three key strings and four
 * dictionaries that the loader fills. The file also holds the value types stored in those
 * dictionaries and the table of element and attribute names the loader matches against.
 * SchemaModel creates its dictionaries once, in the constructor, and hands them out by reference,
 * so the loader adds to them directly. Every type here derives from NamedItem or has its own names
 * table, and a name is fixed at construction.
 */
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// Schema-Hauptklasse. Enthält die Wertebereiche, die Elementdeklarationen
/// sowie die Zuordnungen der komplexen Typen.
/// </summary>
internal sealed class SchemaModel : NamedItem
{
    /// <summary>
    /// Taken from the root element's three key attributes, and a model is created only when all
    /// three are present.
    /// </summary>
    private string m_primaryKey;
    private string m_secondaryKey;
    private string m_tertiaryKey;

    /// <summary>
    /// Keyed by section item name, with each ValueRange coming from one section item.
    /// </summary>
    private IDictionary<string, ValueRange> m_segments;
    /// <summary>
    /// Keyed by element name. The loader resolves group item bindings against these entries, so
    /// they have to be filled before complex types are read.
    /// </summary>
    private IDictionary<string, CategoryGroup> m_elementDeclarations;
    /// <summary>
    /// Maps a complex type name to a map of category names to categories. The inner maps are the
    /// same instances the loader keeps in m_categories while it reads that type.
    /// </summary>
    private IDictionary<string, IDictionary<string, SchemaCategory>> m_complexTypeMaps;
    /// <summary>
    /// Maps a complex type name to a map of group names to groups. The same group instances also
    /// appear in the categories' entries.
    /// </summary>
    private IDictionary<string, IDictionary<string, GroupNode>> m_groupMaps;

    /// <summary>
    /// Standardkonstruktor. Instanziert die Datenhaltung.
    /// </summary>
    /// <param name="nodeName">Name des Elements.</param>
    /// <param name="primaryKey">Erster Schluessel des Schemas.</param>
    /// <param name="secondaryKey">Zweiter Schluessel des Schemas.</param>
    /// <param name="tertiaryKey">Dritter Schluessel des Schemas.</param>
    public SchemaModel(string nodeName, string primaryKey, string secondaryKey, string tertiaryKey)
        : base(nodeName)
    {
        setPrimaryKey(primaryKey);
        setSecondaryKey(secondaryKey);
        setTertiaryKey(tertiaryKey);

        // Listen ohne Sortierung, einmalig angelegt - dynamische Listen kosten Performance
        setSegments(new Dictionary<string, ValueRange>());
        setElementDeclarations(new Dictionary<string, CategoryGroup>());
        setComplexTypeMaps(new Dictionary<string, IDictionary<string, SchemaCategory>>());
        setGroupMaps(new Dictionary<string, IDictionary<string, GroupNode>>());
    }

    public string GetPrimaryKey()
    {
        return this.m_primaryKey;
    }

    private void setPrimaryKey(string value)
    {
        this.m_primaryKey = value;
    }

    public string GetSecondaryKey()
    {
        return this.m_secondaryKey;
    }

    private void setSecondaryKey(string value)
    {
        this.m_secondaryKey = value;
    }

    public string GetTertiaryKey()
    {
        return this.m_tertiaryKey;
    }

    private void setTertiaryKey(string value)
    {
        this.m_tertiaryKey = value;
    }

    /// <summary>
    /// Gibt die Liste der Wertebereiche zurück.
    /// </summary>
    public IDictionary<string, ValueRange> GetSegments()
    {
        // Returns the stored dictionary; the loader adds to it with Add, so a repeated key throws
        // and aborts the load.
        return this.m_segments;
    }

    private void setSegments(IDictionary<string, ValueRange> pListe)
    {
        this.m_segments = pListe;
    }

    /// <summary>
    /// Gibt die Liste der Elementdeklarationen zurück.
    /// </summary>
    public IDictionary<string, CategoryGroup> GetElementDeclarations()
    {
        // Returns the stored dictionary. Entries are added while the elements section is read and
        // looked up later when group items are read.
        return this.m_elementDeclarations;
    }

    private void setElementDeclarations(IDictionary<string, CategoryGroup> pListe)
    {
        this.m_elementDeclarations = pListe;
    }

    /// <summary>
    /// Gibt die Kategorien je komplexem Typ zurück.
    /// </summary>
    public IDictionary<string, IDictionary<string, SchemaCategory>> GetComplexTypeMaps()
    {
        return this.m_complexTypeMaps;
    }

    private void setComplexTypeMaps(IDictionary<string, IDictionary<string, SchemaCategory>> pListe)
    {
        this.m_complexTypeMaps = pListe;
    }

    /// <summary>
    /// Gibt die Gruppen je komplexem Typ zurück.
    /// </summary>
    public IDictionary<string, IDictionary<string, GroupNode>> GetGroupMaps()
    {
        return this.m_groupMaps;
    }

    private void setGroupMaps(IDictionary<string, IDictionary<string, GroupNode>> pListe)
    {
        this.m_groupMaps = pListe;
    }
}

/// <summary>
/// Wertebereich eines Abschnitts
/// </summary>
internal sealed class ValueRange : NamedItem
{
    private string m_caption;
    private string m_defaultValue;
    private int m_minValue;
    private int m_maxValue;

    /// <summary>
    /// The loader passes the translated caption and, as defaultValue, the raw translation key,
    /// which is null if the attribute was absent. Min and max are stored without being compared.
    /// </summary>
    public ValueRange(string name, string caption, string defaultValue, int minValue, int maxValue) : base(name)
    {
        this.setCaption(caption);
        this.setDefaultValue(defaultValue);
        this.setMinValue(minValue);
        this.setMaxValue(maxValue);
    }

    public string GetCaption()
    {
        return this.m_caption;
    }

    private void setCaption(string value)
    {
        this.m_caption = value;
    }

    public string GetDefaultValue()
    {
        return this.m_defaultValue;
    }

    private void setDefaultValue(string value)
    {
        this.m_defaultValue = value;
    }

    public int GetMinValue()
    {
        return this.m_minValue;
    }

    private void setMinValue(int value)
    {
        this.m_minValue = value;
    }

    public int GetMaxValue()
    {
        return this.m_maxValue;
    }

    private void setMaxValue(int value)
    {
        this.m_maxValue = value;
    }
}

/// <summary>
/// Verweis auf ein Attribut einer Elementdeklaration
/// </summary>
internal sealed class ElementReference : NamedItem
{
    private int m_position;
    private string m_referenceName;
    private string m_referenceValue;

    /// <summary>
    /// ReadElementAttribute passes the translated caption as referenceName and the raw translation
    /// key as referenceValue.
    /// </summary>
    public ElementReference(string name, string referenceName, string referenceValue, int position) : base(name)
    {
        this.setReferenceName(referenceName);
        this.setReferenceValue(referenceValue);
        this.setPosition(position);
    }

    /// <summary>
    /// The position is parsed with Convert.ToInt32, and neither its order nor its uniqueness is
    /// enforced.
    /// </summary>
    public int GetPosition()
    {
        return this.m_position;
    }

    private void setPosition(int value)
    {
        this.m_position = value;
    }

    public string GetReferenceName()
    {
        return this.m_referenceName;
    }

    private void setReferenceName(string value)
    {
        this.m_referenceName = value;
    }

    public string GetReferenceValue()
    {
        return this.m_referenceValue;
    }

    private void setReferenceValue(string value)
    {
        this.m_referenceValue = value;
    }
}

/// <summary>
/// Namen der XML-Elemente und -Attribute des Schemas
/// </summary>
internal sealed class XmlNames
{
    /// <summary>
    /// Each name is fetched once from StringLookup when XmlNames is first used. The loader compares
    /// reader names with these by ordinal equality, so they must match the document's qualified
    /// names exactly.
    /// </summary>
    public static readonly string RootElementName = StringLookup.Get(-465726235);
    public static readonly string SectionElementName = StringLookup.Get(-465726202);
    public static readonly string SectionItemElementName = StringLookup.Get(-465726149);
    public static readonly string ElementsSectionName = StringLookup.Get(-465726176);
    /// <summary>
    /// This name and ElementAttributeName also serve as attribute keys on group items, where they
    /// name the declaration and the attribute a binding refers to.
    /// </summary>
    public static readonly string ElementItemName = StringLookup.Get(-465726119);
    public static readonly string ElementAttributeName = StringLookup.Get(-465726135);
    public static readonly string ComplexTypesSectionName = StringLookup.Get(-465726086);
    public static readonly string ComplexTypeItemName = StringLookup.Get(-465726078);
    public static readonly string ComplexTypeChildName = StringLookup.Get(-465726068);
    public static readonly string ComplexTypeEntryName = StringLookup.Get(-465726047);
    public static readonly string ComplexTypeGroupName = StringLookup.Get(-465725989);
    public static readonly string GroupItemName = StringLookup.Get(-465725959);
    public static readonly string SequenceElementName = StringLookup.Get(-465726945);
    public static readonly string SequenceItemName = StringLookup.Get(-465726913);
    public static readonly string RangedElementName = StringLookup.Get(-465726881);
    public static readonly string RangedItemName = StringLookup.Get(-465726880);
    public static readonly string IntervalElementName = StringLookup.Get(-465726841);
    public static readonly string IntervalItemName = StringLookup.Get(-465726815);
    public static readonly string IntervalChildName = StringLookup.Get(-465726780);
    public static readonly string NillableAttributeName = StringLookup.Get(-465726724);
    public static readonly string DefaultAttributeName = StringLookup.Get(-465726699);
    public static readonly string OptionalAttributeName = StringLookup.Get(-465726707);
    public static readonly string UniqueAttributeName = StringLookup.Get(-465726680);
    public static readonly string PrimaryKeyAttributeName = StringLookup.Get(-465726651);
    public static readonly string SecondaryKeyAttributeName = StringLookup.Get(-465726601);
    public static readonly string TertiaryKeyAttributeName = StringLookup.Get(-465726596);
    public static readonly string NameAttributeName = StringLookup.Get(-465726575);
    public static readonly string TypeAttributeName = StringLookup.Get(-465726562);
    public static readonly string DefaultValueAttributeName = StringLookup.Get(-465726542);
    public static readonly string MinAttributeName = StringLookup.Get(-465726556);
    public static readonly string MaxAttributeName = StringLookup.Get(-465726511);
    public static readonly string PositionAttributeName = StringLookup.Get(-465726504);
    public static readonly string FirstIntAttributeName = StringLookup.Get(-465726524);
    public static readonly string SecondIntAttributeName = StringLookup.Get(-465726479);
    public static readonly string ThirdIntAttributeName = StringLookup.Get(-465726465);
    /// <summary>
    /// HasTrueAttribute lower-cases the attribute value before comparing it with this constant, so
    /// a value in any casing matches as long as this constant is itself lower case.
    /// </summary>
    public static readonly string TrueValue = StringLookup.Get(-465726491);
}

/// <summary>
/// Elternklasse für alle Objekte des Schemas
/// </summary>
internal class NamedItem
{
    private string m_Name;

    /// <summary>
    /// Standardkonstruktor. Speichert Namen des Elements.
    /// </summary>
    /// <param name="nodeName">Name des XML-Elements</param>
    public NamedItem(string nodeName)
    {
        // The name is fixed once this constructor runs, because setName is private and called only
        // here and Name has no setter.
        this.setName(nodeName);
    }

    /// <summary>
    /// Gibt den Namen dieses Objektes wider.
    /// </summary>
    public string Name 
    {
        get { return this.m_Name; }
    }
    /// <summary>
    /// Speichert den Namen des Objektes.
    /// </summary>
    /// <param name="sName">String mit Name des Elements</param>
    private void setName(string sName)
    {
        this.m_Name = sName;
    }
}
