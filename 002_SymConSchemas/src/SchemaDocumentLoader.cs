/*
 * Reads a schema-validated XML document in one forward pass with XmlReader and builds a
 * SchemaModel from it. The constructors compile the schema and can also load a per-language .resx
 * table of captions. A failure at that stage is stored as the load error rather than thrown, and
 * Load then returns null. Load drives a tree of parameterless callbacks: WhileRead_Skip and
 * WhileRead scan forward to a container's end tag and pass each matching start element to a Read*
 * method, which may start a nested scan of its own. All callbacks share the reader and the m_last*
 * fields, so every child attaches to the parent read most recently.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
// logging
using log4net;
using System.Resources;
using Mivezo.Lotse.SymConSchemas;

#region Parser-Implementierung für XML-Schema

/// <summary>
/// Parser-Implementierung für XML-Schema mittels XmlReader.
/// Der Konstruktor erwartet Pfade als String. Der Pfad zur Schemadatei muss text.xsd sein.
/// </summary>
internal sealed class SchemaDocumentLoader
{
    /// <summary>
    /// m_reader is created anew by each Load and shared by every callback. Each scan resumes
    /// wherever the previous callback left the reader, so the callbacks depend on one another's
    /// reader positions.
    /// </summary>
    private string m_pathFile;
    private XmlReaderSettings m_settings;
    private XmlReader m_reader;

    /// <summary>
    /// Set only by StepRoot and set back to null when Load catches an exception.
    /// </summary>
    private SchemaModel m_output;
    /// <summary>
    /// True, wenn nur die Kopfdaten des Schemas gelesen werden sollen.
    /// </summary>
    private bool m_headerOnly;

    /// <summary>
    /// Holds the element declaration read most recently, and ReadElementAttribute adds its
    /// references to it.
    /// </summary>
    private CategoryGroup m_lastCategoryGroup;
    /// <summary>
    /// These two maps are replaced for each complex type in ReadComplexType and registered in the
    /// model before they are filled.
    /// </summary>
    private IDictionary<string, GroupNode> m_groupNodes;
    private IDictionary<string, SchemaCategory> m_categories;
    /// <summary>
    /// Holds the category of the current complex type child, and AddGroupNode files every group in
    /// its entries.
    /// </summary>
    private SchemaCategory m_lastCategory;
    private GroupNode m_lastGroupNode;
    private INamedItem m_lastItem;
    /// <summary>
    /// Set while an entry is being read. ActionEndSchemaElement clears it when the entry closes, so
    /// groups outside an entry go only into the category.
    /// </summary>
    private SchemaCategory m_lastSubCategory;

    /// <summary>
    /// Stays null when the two-argument constructor is used, and in that case _getTranslation
    /// returns the element name unchanged.
    /// </summary>
    private IDictionary<string, string> m_resources;
    /// <summary>
    /// A non-null value makes Load return at once. It is set by the constructors or by a failed
    /// Load, so after one failure every later Load returns null.
    /// </summary>
    private Exception m_loadError;

    /// <summary>
    /// Konstruktor mit Schema- und Resource-Filepfaden
    /// </summary>
    /// <param name="pathFile">Pfad zur Schema Datei.</param>
    /// <param name="pathDir">Resourcedateien.</param>
    /// <param name="lang">Sprachenkuerzel.</param>
    public SchemaDocumentLoader(string pathFile, string pathDir, string lang)
        : this(pathFile, pathDir)
    {
        // The translation file is read only if the schema setup in the chained constructor
        // succeeded.
        if (GetLoadError() == null)
        {
            try
            {
                // bestimme Dateipfad zu den Uebersetzungsdaten
                string resfile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(pathFile), System.IO.Path.GetFileNameWithoutExtension(pathFile) + "." + lang + ".resx");
                // The translation file sits next to the document, not in pathDir: for pathFile
                // "data/x.xml" and lang "de" the reader opens "data/x.de.resx". A duplicate key
                // makes Dictionary.Add throw. That exception, like a missing file, becomes the
                // load error, so Load returns null.
                m_resources = new Dictionary<string, string>();
                using (ResXResourceReader resxReader = new ResXResourceReader(resfile))
                {
                    foreach (System.Collections.DictionaryEntry entry in resxReader)
                    {
                        m_resources.Add(entry.Key.ToString(), entry.Value.ToString());
                    }
                    resxReader.Close();
                }
            }
            catch (Exception ex)
            {
                this.SetLoadError(ex);
            }
        }
    }

    /// <summary>
    /// Konstruktor mit Schema-Filepfaden
    /// </summary>
    /// <param name="pathFile">Pfad zur Schema Datei.</param>
    /// <param name="pathDir">Resourcedateien.</param>
    public SchemaDocumentLoader(string pathFile, string pathDir)
    {
        // The load error is cleared before InitSettings, so only a schema failure in InitSettings
        // can set it here.
        this.m_pathFile = pathFile;
        this.SetLoadError(null);
        this.InitSettings(pathDir);
    }

    private static readonly ILog LOG = LogManager.GetLogger(typeof(SchemaDocumentLoader));

    /// <summary>
    /// Namensraum des Schemas.
    /// </summary>
    public static String SchemaNamespace = "http://www.mivezo.bund.de/Mivezo/2/text";

    /// <summary>
    /// Dateiname des Schemas
    /// </summary>
    public static String SchemaFileName = "text.xsd";

    /// <summary>
    /// Fehlerausgabe
    /// </summary>
    public Exception GetLoadError()
    {
        return m_loadError;
    }

    private void SetLoadError(Exception value)
    {
        m_loadError = value;
    }

    /// <summary>
    /// Initialisiert die Einstellungen-Variable m_settings
    /// </summary>
    private void InitSettings(String pathDir)
    {
        // The schema path is pathDir joined with SchemaFileName, so a pathDir of "schemas" gives
        // "schemas/text.xsd".
        try
        {
            // Das Schema laden. Laufzeitoptimiertes Einbinden durch Kompilierung
            String pathFile = System.IO.Path.Combine(pathDir, SchemaFileName);
            XmlSchemaSet schemas = new XmlSchemaSet();
            schemas.Add(SchemaNamespace, pathFile);
            // Compiling here makes schema problems appear as the load error at construction time
            // rather than during Load. XmlSchemaSet.Add also rejects a schema whose target
            // namespace differs from SchemaNamespace.
            schemas.Compile();

            // Settings und Einbinden / Verknuepfung des Schemas, Validierung einschalten
            m_settings = new XmlReaderSettings();
            m_settings.IgnoreComments = false;
            // Dropping whitespace keeps indentation text out of the node stream that the scan
            // loops step through.
            m_settings.IgnoreWhitespace = true;
            m_settings.IgnoreProcessingInstructions = false;
            m_settings.Schemas.Add(schemas);
            // No ValidationEventHandler is attached, so any validation error throws from Read.
            // Load catches that exception and stores it, so an invalid document yields null
            // instead of a partial model.
            m_settings.ValidationType = ValidationType.Schema;
        }
        catch (Exception ex)
        {
            this.SetLoadError(ex);
        }
    }

    /// <summary>
    /// Eigentlicher Parsevorgang: liest die Datei ueber einen XmlReader aus und baut das 
    /// In-Memory Schema-Modell auf.
    /// </summary>
    /// <param name="headerOnly">True, wenn nur die Kopfdaten des Schemas 
    /// gelesen werden sollen.</param>
    /// <returns>Ergebnis-Instanz vom Typ SchemaModel oder null bei Fehler</returns>
    public SchemaModel Load(bool headerOnly)
    {
        m_headerOnly = headerOnly;
        // A constructor failure returns here before the document file is opened.
        if (this.GetLoadError() != null)
        {
            LOG.Info("Errors encountered while initializing - cannot parse XMLSchema");
            return null;
        }
        else
        {
            if (LOG.IsInfoEnabled)
                LOG.Info("Start parsing over child Interface Definition : " + this.m_pathFile);
            try
            {
                this.m_reader = XmlReader.Create(m_pathFile, m_settings);
                // The using block disposes the shared reader whether the scan finishes or throws.
                // WhileRead_Skip starts on the fresh reader's initial node and advances to the
                // root start tag, where StepRoot runs.
                using (m_reader)
                {
                    // Voll validieren - fehlerhafte Dateien duerfen nicht importiert werden!
                    WhileRead_Skip(XmlNames.RootElementName, XmlNames.RootElementName, new Callback(StepRoot));
                }
                // If the root lacks one of the key attributes, StepRoot creates no model, and
                // m_output keeps its earlier value, which is null on a new loader.
                return m_output;
            }
            catch (Exception ex)
            {
                // Reader, validation, number-format and duplicate-key exceptions from any callback
                // all land here. The partly built model is discarded and not returned.
                m_output = null;
                this.SetLoadError(ex);
                LOG.Error("XMLSchema : " + this.m_pathFile, ex);
            }
        }
        return m_output;
    }

    private void ActionEndSchemaElement(string name)
    {
        // Runs when a scan reaches its container's end tag or finds the container empty. Closing
        // an entry ends its subcategory, so groups read later in the same complex type child are
        // no longer added to it.
        if (name == XmlNames.ComplexTypeEntryName)
        {
            m_lastSubCategory = null;
        }
    }

    /// <summary>
    /// Passes each start element named StartElementName to ActionStep until it reaches the end tag
    /// named EndElementName. Unlike WhileRead, it tests the current node before reading, so it also
    /// sees the node the reader is on when called. Load relies on this for the fresh reader.
    /// Elements are matched by name alone, at any depth.
    /// </summary>
    private void WhileRead_Skip(String EndElementName, String StartElementName, Callback ActionStep)
    {
        if (IsEmptyContainer(EndElementName))
        {
            return;
        }
        // When ActionStep has consumed up to the container's end tag, the same pass through the
        // loop sees that tag. That is how the end of StepRoot's inner scan at the root end tag
        // also ends this outer scan. In header-only mode StepRoot consumes nothing, so this loop
        // reads, and therefore validates, the rest of the file up to the root end tag.
        do
        {
            // Starting Element
            if (m_reader.NodeType == XmlNodeType.Element && m_reader.Name == StartElementName)
            {
                ActionStep();
            }
            // End Element - wait for root return and then break while loop
            if (m_reader.NodeType == XmlNodeType.EndElement && m_reader.Name == EndElementName)
            {
                ActionEndSchemaElement(m_reader.Name);
                return;
            }
        } while (m_reader.Read());
    }

    /// <summary>
    /// ActionTable alternates element names and callbacks, as in {nameA, cbA, nameB, cbB}. An odd
    /// length or a repeated name throws while the lookup table is being built.
    /// </summary>
    private void WhileRead(String EndElementName, object[] ActionTable)
    {
        IDictionary<string, Callback> elements = new Dictionary<string, Callback>();

        for (int i = 0; i < ActionTable.Length; i += 2)
        {
            elements.Add((string)ActionTable[i], (Callback)ActionTable[i + 1]);
        }

        if (IsEmptyContainer(EndElementName))
        {
            return;
        }
        // This loop reads before it tests, so the container start tag the reader is on when called
        // is never dispatched. The caller must have the reader on that start tag or on one of its
        // attributes.
        while (m_reader.Read())
        {
            Callback action;
            string name;
            // Starting Element
            if (m_reader.NodeType == XmlNodeType.Element)
            {
                name = m_reader.Name;
                // Elements not listed in the table are only logged. The loop still walks into
                // their content, so a listed element nested inside an unlisted one is dispatched
                // as well.
                if (elements.TryGetValue(name, out action))
                {
                    if (LOG.IsDebugEnabled)
                    {
                        LOG.Debug("\t(Start Element " + name + ": Depth " + m_reader.Depth
                        + ", Empty " + m_reader.IsEmptyElement);
                    }
                    action();
                    if (LOG.IsDebugEnabled)
                    {
                        LOG.Debug("\tEnd Element " + name + ": New Element = "
                        + m_reader.Name + ": Depth " + m_reader.Depth
                        + ", Empty " + m_reader.IsEmptyElement);
                    }
                }
                else
                {
                    if (LOG.IsDebugEnabled)
                    {
                        LOG.Debug("\t(Skip Element " + name + ": Depth " + m_reader.Depth
                        + ", Empty " + m_reader.IsEmptyElement);
                    }
                }
            }
            // End Element - wait for root return and then break while loop
            if (m_reader.NodeType == XmlNodeType.EndElement && m_reader.Name == EndElementName)
            {
                // Only the container's own end-tag name stops the scan. A callback that consumed
                // its child leaves the reader on that child's end tag, which does not match, so
                // the loop reads past it.
                ActionEndSchemaElement(m_reader.Name);
                return;
            }
        }
    }

    /// <summary>
    /// An empty container element has no end tag, so scanning for one would run into its following
    /// siblings; it is closed at once instead.
    /// </summary>
    private bool IsEmptyContainer(String EndElementName)
    {
        // GetAttributes leaves the reader on an attribute, where IsEmptyElement is always false.
        m_reader.MoveToElement();
        // Passing EndElementName makes an empty container trigger the same end handling as a
        // closed one. For example, an empty entry element still clears m_lastSubCategory.
        if (m_reader.IsEmptyElement)
        {
            ActionEndSchemaElement(EndElementName);
            return true;
        }
        return false;
    }

    private void StepRoot()
    {
        // The reader is on the root start tag here. After GetAttributes it sits on the root's last
        // attribute, which WhileRead accepts as a starting position.
        IDictionary<string, string> attr = GetAttributes();
        // retrieve the needed attributes
        String primaryKey = null; attr.TryGetValue(XmlNames.PrimaryKeyAttributeName, out primaryKey);
        String secondaryKey = null; attr.TryGetValue(XmlNames.SecondaryKeyAttributeName, out secondaryKey);
        String tertiaryKey = null; attr.TryGetValue(XmlNames.TertiaryKeyAttributeName, out tertiaryKey);

        // Testen, ob alle Attribute vorhanden sind
        if (primaryKey != null && secondaryKey != null && tertiaryKey != null)
        {
            // A model is created only when the root carries all three key attributes; otherwise
            // nothing below the root is parsed.
            this.m_output = CreateModel(SymConSchemaPool.s_DefaultSchema, primaryKey, secondaryKey, tertiaryKey);
            // In header-only mode the sections are not parsed. The caller's WhileRead_Skip still
            // reads through the whole file.
            if (!m_headerOnly)
            {
                WhileRead(XmlNames.RootElementName,
                     new object[] {
                    // SECTIONS ----------------
                    XmlNames.SectionElementName, new Callback(
                delegate {
                    // Each section item becomes a ValueRange in the model's segments, keyed by its
                    // name. An item missing name, min or max is skipped without a warning.
                    WhileRead_Skip(XmlNames.SectionElementName, XmlNames.SectionItemElementName, new Callback(
                     delegate {
                        IDictionary<string, string> attribs = GetAttributes();
                        // retrieve the needed attributes
                        String name = null;
                        String caption = null;
                        String defaultValue = string.Empty;
                        GetNameAttributes(attribs, out name, out caption, out defaultValue);
                        String min = null; attribs.TryGetValue(XmlNames.MinAttributeName, out min);
                        String max = null; attribs.TryGetValue(XmlNames.MaxAttributeName, out max);
                        // test, if all Attributes are there
                        if (name != null && min != null && max != null)
                        {
                            // Convert.ToInt32 throws on a non-numeric bound, which aborts the
                            // whole Load. A repeated section name makes Dictionary.Add throw in
                            // the same way.
                            int minValue = Convert.ToInt32(min);
                            int maxValue = Convert.ToInt32(max);
                            // ggf. Text übersetzen
                            caption = _getTranslation(name, defaultValue);

                            // The stored default is the raw translation key, which is null when
                            // the attribute is absent.
                            ValueRange range = new ValueRange(name, caption, defaultValue, minValue, maxValue);
                            this.m_output.GetSegments().Add(name, range);
                        }
                    }));
                }),
                    // ELEMENTS ----------------
                    XmlNames.ElementsSectionName, new Callback(ReadElements),
                    // COMPLEX TYPES -----------
                    XmlNames.ComplexTypesSectionName, new Callback(ReadComplexTypes)
                });
            }
        }
    }

    private SchemaModel CreateModel(string nodeName, string primaryKey, string secondaryKey, string tertiaryKey)
    {
        return new SchemaModel(nodeName, primaryKey, secondaryKey, tertiaryKey);
    }

    /// <summary>
    /// Ermittelt übersetzten Text.
    /// </summary>
    /// <param name="keyDefault">Übersetzungsschlüssel, der default-Wert</param>
    /// <param name="keyTranslation">Übersetzungsschlüssel, Wert wird von der entsprechenden Resource geholt, falls vorhanden; ansonsten wird keyDefault verwendet</param>
    /// <returns>Übersetzter Text</returns>
    private string _getTranslation(string keyDefault, string keyTranslation)
    {
        // With resources {"k.title": "Titel"}, keyDefault "a" and keyTranslation "k.title" give
        // "Titel". A null or empty keyTranslation means "a" itself is looked up. A missed lookup,
        // or no resources at all, gives "a".
        string imTranslation = keyDefault;
        if (m_resources != null)
        {
            string key = keyDefault;
            if (!string.IsNullOrEmpty(keyTranslation)) // ggf. keyTranslation verwenden
                key = keyTranslation;
            // On a miss, TryGetValue sets imTranslation to null, so it has to be reset to
            // keyDefault.
            if (!m_resources.TryGetValue(key, out imTranslation))    // Text innerhalb der Datei holen und ersetzen
                imTranslation = keyDefault;
        }
        return imTranslation;
    }

    /// <summary>
    /// Liest Name, Typ und Default-Wert eines Elements.
    /// </summary>
    private void GetNameAttributes(IDictionary<string, string> attribs, out string name, out string type, out string defaultValue)
    {
        // A missing attribute leaves its out value null; this includes defaultValue, whatever the
        // caller set it to first. Callers pass their caption variable as the type argument and
        // then replace it with _getTranslation's result.
        name = null;
        type = null;
        attribs.TryGetValue(XmlNames.NameAttributeName, out name);
        attribs.TryGetValue(XmlNames.TypeAttributeName, out type);
        attribs.TryGetValue(XmlNames.DefaultValueAttributeName, out defaultValue);
    }

    private void ReadElements()
    {
        // Each element item in the section goes to ReadElement, and any other children are passed
        // over.
        WhileRead_Skip(XmlNames.ElementsSectionName, XmlNames.ElementItemName, new Callback(ReadElement));
    }

    private void ReadElement()
    {
        // This must be read before GetAttributes, which moves the reader onto an attribute where
        // IsEmptyElement is false.
        bool isEmpty = m_reader.IsEmptyElement;
        IDictionary<string, string> attribs = GetAttributes();
        // retrieve the needed attributes
        String name = null;
        String caption = null;
        String defaultValue = string.Empty;
        GetNameAttributes(attribs, out name, out caption, out defaultValue);
        String position = null; attribs.TryGetValue(XmlNames.PositionAttributeName, out position);
        // test, if all Attributes are there
        if (name != null && position != null)
        {
            // A non-numeric position throws here and aborts Load.
            int positionValue = Convert.ToInt32(position);
            // ggf. Text übersetzen
            caption = _getTranslation(name, defaultValue);
            // Kept in m_lastCategoryGroup so that ReadElementAttribute attaches references to it.
            // If name or position is missing, the item's children are never scanned, because the
            // section scan reacts only to element items.
            m_lastCategoryGroup = new CategoryGroup(name, caption, defaultValue, positionValue);
            // Declarations must come before the complex types in the document, because
            // ReadGroupItem looks them up in this dictionary while the file is still being read. A
            // repeated name makes Dictionary.Add throw.
            m_output.GetElementDeclarations().Add(name, m_lastCategoryGroup);
            if (!isEmpty)
            {
                WhileRead_Skip(XmlNames.ElementItemName, XmlNames.ElementAttributeName, new Callback(ReadElementAttribute));
            }
        }
    }

    private void ReadElementAttribute()
    {
        IDictionary<string, string> attribs = GetAttributes();
        // retrieve the needed attributes
        String name = null;
        String caption = null;
        String defaultValue = string.Empty;
        GetNameAttributes(attribs, out name, out caption, out defaultValue);
        String position = null; attribs.TryGetValue(XmlNames.PositionAttributeName, out position);
        // test, if all Attributes are there
        if (name != null && position != null)
        {
            int positionValue = Convert.ToInt32(position);
            // ggf. Text übersetzen
            caption = _getTranslation(name, defaultValue);
            // The reference receives the translated caption as its reference name and the raw
            // translation key as its reference value.
            ElementReference reference = new ElementReference(name, caption, defaultValue, positionValue);
            if (m_lastCategoryGroup != null)
            {
                // Keyed by attribute name, which is the key ReadGroupItem later uses to find it. A
                // reference that comes before any declaration has been read is dropped.
                m_lastCategoryGroup.GetMiddleGroups().Add(name, reference);
            }
        }
    }

    private void ReadComplexTypes()
    {
        // Each complex type item in the section goes to ReadComplexType.
        WhileRead_Skip(XmlNames.ComplexTypesSectionName, XmlNames.ComplexTypeItemName, new Callback(ReadComplexType));
    }

    private void ReadComplexType()
    {
        IDictionary<string, string> attribs = GetAttributes();
        // retrieve the needed attributes
        String name = null; attribs.TryGetValue(XmlNames.NameAttributeName, out name);
        // test, if all Attributes are there
        if (name != null)
        {
            // A fresh pair of maps is made for each complex type and registered in the model
            // before the children are read, so everything added later shows in the model. The pair
            // stays current until the next complex type.
            m_groupNodes = new Dictionary<string, GroupNode>();
            m_categories = new Dictionary<string, SchemaCategory>();
            m_output.GetGroupMaps().Add(name, m_groupNodes);
            m_output.GetComplexTypeMaps().Add(name, m_categories);
            // A complex type without a name is skipped along with its children.
            WhileRead_Skip(XmlNames.ComplexTypeItemName, XmlNames.ComplexTypeChildName, new Callback(ReadComplexTypeChild));
        }
    }

    private void ReadComplexTypeChild()
    {
        IDictionary<string, string> attribs = GetAttributes();
        // retrieve the needed attributes
        String name = null;
        String caption = null;
        String defaultValue = string.Empty;
        GetNameAttributes(attribs, out name, out caption, out defaultValue);
        // test, if all Attributes are there
        if (name != null && m_groupNodes != null)
        {
            // ggf. Text übersetzen
            caption = _getTranslation(name, defaultValue);
            // Every group read before this child closes is filed in this category through
            // AddGroupNode. A repeated child name within one complex type makes Dictionary.Add
            // throw.
            m_lastCategory = new SchemaCategory(name, caption, defaultValue);
            m_categories.Add(name, m_lastCategory);

            // Groups may appear directly in the child or inside an entry, and the same four
            // readers handle both places. Only groups inside an entry also join the entry's
            // subcategory.
            WhileRead(XmlNames.ComplexTypeChildName, new object[] {
                // ENTRY - Unterkategorie
                XmlNames.ComplexTypeEntryName, new Callback(
                delegate {
                    IDictionary<string, string> attribsEntry = GetAttributes();
                    // retrieve the needed attributes
                    String nameEntry = null;
                    String captionEntry = null;
                    String defaultEntry = string.Empty;
                    GetNameAttributes(attribsEntry, out nameEntry, out captionEntry, out defaultEntry);
                    // test, if all Attributes are there
                    if (nameEntry != null && m_lastCategory != null)
                    {
                        // ggf. Text übersetzen
                        captionEntry = _getTranslation(nameEntry, defaultEntry);
                        // Setting this field makes AddGroupNode also file groups under the
                        // subcategory, until ActionEndSchemaElement clears it at the entry's end
                        // tag.
                        m_lastSubCategory = new SchemaCategory(nameEntry, captionEntry, defaultEntry);
                        m_lastCategory.GetSubCategories().Add(m_lastSubCategory.Name, m_lastSubCategory);

                        WhileRead(XmlNames.ComplexTypeEntryName, new object[] {
                            XmlNames.ComplexTypeGroupName, new Callback(ReadGroup),
                            XmlNames.SequenceElementName, new Callback(ReadSequence),
                            XmlNames.RangedElementName, new Callback(ReadRanged),
                            XmlNames.IntervalElementName, new Callback(ReadInterval)
                        });
                    }
                }),
                XmlNames.ComplexTypeGroupName, new Callback(ReadGroup),
                XmlNames.SequenceElementName, new Callback(ReadSequence),
                XmlNames.RangedElementName, new Callback(ReadRanged),
                XmlNames.IntervalElementName, new Callback(ReadInterval)
            });
        }
    }

    private void ReadGroup()
    {
        IDictionary<string, string> attribs = GetAttributes();
        // retrieve the needed attributes
        String name = null;
        String caption = null;
        String defaultValue = string.Empty;
        GetNameAttributes(attribs, out name, out caption, out defaultValue);
        // test, if all Attributes are there
        if (name != null && m_groupNodes != null)
        {
            // ggf. Text übersetzen
            caption = _getTranslation(name, defaultValue);
            // The group becomes m_lastGroupNode so that ReadGroupItem adds its bindings to it.
            m_lastGroupNode = new SchemaDefinition(name, caption, defaultValue, GetDefaultAttribute(attribs));
            AddGroupNode(m_lastGroupNode, name);
            WhileRead_Skip(XmlNames.ComplexTypeGroupName, XmlNames.GroupItemName, new Callback(ReadGroupItem));
        }
    }

    private void AddGroupNode(GroupNode group, string name)
    {
        // Each group is filed in up to three places as one shared instance: the complex type's
        // map, the current category and, inside an entry, the subcategory. Group names must be
        // unique across the whole complex type, or Dictionary.Add throws and Load fails.
        m_groupNodes.Add(name, group);
        m_lastCategory.GetEntries().Add(name, group);
        if (m_lastSubCategory != null)
        {
            m_lastSubCategory.GetEntries().Add(name, group);
        }
    }

    private void ReadSequence()
    {
        IDictionary<string, string> attribs = GetAttributes();
        // retrieve the needed attributes
        String name = null;
        String caption = null;
        String defaultValue = string.Empty;
        GetNameAttributes(attribs, out name, out caption, out defaultValue);
        // test, if all Attributes are there
        if (name != null && m_groupNodes != null)
        {
            // ggf. Text übersetzen
            caption = _getTranslation(name, defaultValue);
            // Stored as m_lastGroupNode so that the item callback below adds entries to this
            // sequence.
            m_lastGroupNode = new ConfigurationEntry(name, caption, defaultValue, GetDefaultAttribute(attribs));
            AddGroupNode(m_lastGroupNode, name);
            WhileRead_Skip(XmlNames.SequenceElementName, XmlNames.SequenceItemName, new Callback(
            delegate {
                IDictionary<string, string> attribsItem = GetAttributes();
                // retrieve the needed attributes
                String nameItem = null;
                String captionItem = null;
                String defaultItem = string.Empty;
                GetNameAttributes(attribsItem, out nameItem, out captionItem, out defaultItem);
                String first = null; attribsItem.TryGetValue(XmlNames.FirstIntAttributeName, out first);
                String second = null; attribsItem.TryGetValue(XmlNames.SecondIntAttributeName, out second);
                String third = null; attribsItem.TryGetValue(XmlNames.ThirdIntAttributeName, out third);
                // test, if all Attributes are there
                if (nameItem != null && first != null && second != null && third != null && m_lastGroupNode != null)
                {
                    int firstValue, secondValue, thirdValue;
                    // An item whose three numbers do not all parse is dropped without a warning.
                    // ReadRanged, by contrast, substitutes -1.
                    bool firstOk = int.TryParse(first, out firstValue);
                    bool secondOk = int.TryParse(second, out secondValue);
                    bool thirdOk = int.TryParse(third, out thirdValue);
                    if (firstOk && secondOk && thirdOk)
                    {
                        // ggf. Text übersetzen
                        captionItem = _getTranslation(nameItem, defaultItem);
                        AddressEntry entry = new AddressEntry(nameItem, firstValue, secondValue, thirdValue, captionItem, defaultItem);
                        // The three flags map across the setters by position: nillable, optional
                        // and unique go to the first, second and third setter.
                        entry.SetActive(IsNillable(attribsItem));
                        entry.SetVisible(IsOptional(attribsItem));
                        entry.SetLocked(IsUnique(attribsItem));
                        m_lastGroupNode.GetChildren().Add(entry);
                    }
                }
                else if (LOG.IsWarnEnabled)
                {
                    // This warning covers only a missing attribute, not unparsable numbers.
                    LOG.Warn(StringLookup.Get(-465727215));
                }
            }));
        }
    }

    private void ReadRanged()
    {
        IDictionary<string, string> attribs = GetAttributes();
        // retrieve the needed attributes
        String name = null;
        String caption = null;
        String defaultValue = string.Empty;
        GetNameAttributes(attribs, out name, out caption, out defaultValue);
        String min = null; attribs.TryGetValue(XmlNames.MinAttributeName, out min);
        String max = null; attribs.TryGetValue(XmlNames.MaxAttributeName, out max);
        // test, if all Attributes are there
        if (name != null && min != null && max != null && m_groupNodes != null)
        {
            // Unlike the item values below, the group's own bounds must parse, or Convert.ToInt32
            // throws and aborts Load.
            int minValue = Convert.ToInt32(min);
            int maxValue = Convert.ToInt32(max);
            // ggf. Text übersetzen
            caption = _getTranslation(name, defaultValue);
            m_lastGroupNode = new RangeSymCon(name, caption, defaultValue, minValue, maxValue, GetDefaultAttribute(attribs));
            AddGroupNode(m_lastGroupNode, name);
            WhileRead_Skip(XmlNames.RangedElementName, XmlNames.RangedItemName, new Callback(
            delegate {
                IDictionary<string, string> attribsItem = GetAttributes();
                // retrieve the needed attributes
                String nameItem = null;
                String captionItem = null;
                String defaultItem = string.Empty;
                GetNameAttributes(attribsItem, out nameItem, out captionItem, out defaultItem);
                String first = null; attribsItem.TryGetValue(XmlNames.FirstIntAttributeName, out first);
                String second = null; attribsItem.TryGetValue(XmlNames.SecondIntAttributeName, out second);
                String third = null; attribsItem.TryGetValue(XmlNames.ThirdIntAttributeName, out third);
                // test, if all Attributes are there
                if (nameItem != null && first != null && second != null && third != null && m_lastGroupNode != null)
                {
                    int firstValue, secondValue, thirdValue;
                    // ParseOrDefault turns unparsable text into -1 and still reports success. An
                    // item with first "x", second "2" and third "3" is therefore kept as (-1, 2,
                    // 3).
                    bool firstOk = ParseOrDefault(first, out firstValue);
                    bool secondOk = ParseOrDefault(second, out secondValue);
                    bool thirdOk = ParseOrDefault(third, out thirdValue);
                    if (firstOk && secondOk && thirdOk)
                    {
                        // ggf. Text übersetzen
                        captionItem = _getTranslation(nameItem, defaultItem);
                        RangeDescriptor descriptor = new RangeDescriptor(nameItem, firstValue, secondValue, thirdValue, captionItem, defaultItem);
                        descriptor.SetActive(IsNillable(attribsItem));
                        descriptor.SetVisible(IsOptional(attribsItem));
                        descriptor.SetLocked(IsUnique(attribsItem));
                        m_lastGroupNode.GetChildren().Add(descriptor);
                    }
                }
                else if (LOG.IsWarnEnabled)
                {
                    LOG.Warn(StringLookup.Get(-465727200));
                }
            }));
        }
    }

    private void ReadInterval()
    {
        IDictionary<string, string> attribs = GetAttributes();
        // retrieve the needed attributes
        String name = null;
        String caption = null;
        String defaultValue = string.Empty;
        GetNameAttributes(attribs, out name, out caption, out defaultValue);
        String min = null; attribs.TryGetValue(XmlNames.MinAttributeName, out min);
        String max = null; attribs.TryGetValue(XmlNames.MaxAttributeName, out max);
        // test, if all Attributes are there
        if (name != null && min != null && max != null && m_groupNodes != null)
        {
            int minValue = Convert.ToInt32(min);
            int maxValue = Convert.ToInt32(max);
            // ggf. Text übersetzen
            caption = _getTranslation(name, defaultValue);
            // Receives the caption as its group name and the translation key as its group type,
            // and the bounds are not compared with each other.
            m_lastGroupNode = new IntervalGroup(name, caption, defaultValue, minValue, maxValue, GetDefaultAttribute(attribs));
            AddGroupNode(m_lastGroupNode, name);
            // Each interval item becomes a child entry through ReadIntervalItem, which in turn
            // reads that item's children.
            WhileRead_Skip(XmlNames.IntervalElementName, XmlNames.IntervalItemName, new Callback(ReadIntervalItem));
        }
    }

    private void ReadGroupItem()
    {
        IDictionary<string, string> attribs = GetAttributes();
        // retrieve the needed attributes
        String name = null;
        String caption = null;
        String defaultValue = string.Empty;
        GetNameAttributes(attribs, out name, out caption, out defaultValue);
        // The keys for the binding's target element and attribute are the same strings as the
        // element-item and element-attribute names.
        String elementName = null; attribs.TryGetValue(XmlNames.ElementItemName, out elementName);
        String attributeName = null; attribs.TryGetValue(XmlNames.ElementAttributeName, out attributeName);
        // test, if all Attributes are there
        if (name != null && elementName != null && attributeName != null && m_lastGroupNode != null)
        {
            CategoryGroup declaration = null;
            // The binding is resolved only against declarations already read. An unknown element
            // or attribute just logs a warning, and the item is dropped.
            if (m_output.GetElementDeclarations().TryGetValue(elementName, out declaration))
            {
                ElementReference reference = null;
                if (declaration.GetMiddleGroups().TryGetValue(attributeName, out reference))
                {
                    // ggf. Text übersetzen
                    caption = _getTranslation(name, defaultValue);
                    FieldBinding binding = new FieldBinding(name, declaration, reference, caption, defaultValue);
                    binding.SetActive(IsNillable(attribs));
                    binding.SetVisible(IsOptional(attribs));
                    binding.SetLocked(IsUnique(attribs));
                    m_lastGroupNode.GetChildren().Add(binding);
                    return;
                }
                if (LOG.IsWarnEnabled)
                {
                    LOG.Warn(attributeName + StringLookup.Get(-465727281) + elementName);
                }
            }
            else if (LOG.IsWarnEnabled)
            {
                LOG.Warn(elementName + StringLookup.Get(-465727262));
            }
        }
    }

    private void ReadIntervalItem()
    {
        IDictionary<string, string> attribs = GetAttributes();
        // retrieve the needed attributes
        String name = null; attribs.TryGetValue(XmlNames.NameAttributeName, out name);
        // test, if all Attributes are there
        if (name != null && m_lastGroupNode != null)
        {
            SchemaEntry entry = new SchemaEntry(name);
            entry.SetActive(IsNillable(attribs));
            entry.SetVisible(IsOptional(attribs));
            entry.SetLocked(IsUnique(attribs));
            // Remembered so that ReadIntervalChild attaches children to this item.
            m_lastItem = entry;
            m_lastGroupNode.GetChildren().Add(entry);
            WhileRead_Skip(XmlNames.IntervalItemName, XmlNames.IntervalChildName, new Callback(ReadIntervalChild));
            return;
        }
        if (LOG.IsWarnEnabled)
        {
            LOG.Warn(StringLookup.Get(-465727110));
        }
    }

    private void ReadIntervalChild()
    {
        IDictionary<string, string> attribs = GetAttributes();
        // retrieve the needed attributes
        String name = null; attribs.TryGetValue(XmlNames.NameAttributeName, out name);
        // m_lastItem is only ever assigned a SchemaEntry, so entry is null only until the first
        // interval item has been read.
        SchemaEntry entry = m_lastItem as SchemaEntry;
        // test, if all Attributes are there
        if (name != null && entry != null)
        {
            // The name is lower-cased invariantly, so "Foo" is stored as "foo", and stored child
            // names are lower case whatever the document's spelling.
            ChildItem child = new ChildItem(name.ToLowerInvariant());
            child.SetIsNillable(IsNillable(attribs));
            child.SetIsOptional(IsOptional(attribs));
            child.SetIsUnique(IsUnique(attribs));
            entry.GetChildItems().Add(child);
            return;
        }
        if (LOG.IsWarnEnabled)
        {
            LOG.Warn(StringLookup.Get(-465727056));
        }
    }

    /// <summary>
    /// Liest eine Ganzzahl; bei ungueltigem Wert wird -1 verwendet.
    /// </summary>
    private bool ParseOrDefault(string text, out int value)
    {
        // Always returns true: "12" gives 12, while "" or "1.5" gives -1.
        bool result = int.TryParse(text, out value);
        if (!result)
        {
            value = -1;
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Liest alle Attribute des aktuellen Elements.
    /// </summary>
    private IDictionary<string, string> GetAttributes()
    {
        IDictionary<string, string> attribs = new Dictionary<string, string>();
        // Leaves the reader on the last attribute, or on the element if it has none, so callers
        // that need IsEmptyElement must read it first or call MoveToElement. Names are qualified
        // with any prefix, and namespace declarations are included as attributes.
        if (m_reader.MoveToFirstAttribute())
        {
            do
            {
                attribs.Add(m_reader.Name, m_reader.Value);
            } while (m_reader.MoveToNextAttribute());
        }
        return attribs;
    }

    private bool IsNillable(IDictionary<string, string> attribs)
    {
        return HasTrueAttribute(attribs, XmlNames.NillableAttributeName);
    }

    private bool IsOptional(IDictionary<string, string> attribs)
    {
        return HasTrueAttribute(attribs, XmlNames.OptionalAttributeName);
    }

    private bool IsUnique(IDictionary<string, string> attribs)
    {
        return HasTrueAttribute(attribs, XmlNames.UniqueAttributeName);
    }

    private bool HasTrueAttribute(IDictionary<string, string> attribs, string attributeName)
    {
        bool result = false;
        string value = null;
        // An absent attribute gives false. A present value is lower-cased invariantly and then
        // compared ordinally with TrueValue.
        if (attribs.TryGetValue(attributeName, out value) && value.ToLowerInvariant() == XmlNames.TrueValue)
        {
            result = true;
        }
        return result;
    }

    private string GetDefaultAttribute(IDictionary<string, string> attribs)
    {
        string value = string.Empty;
        // When the attribute is absent, TryGetValue replaces the empty start value with null, so
        // null is returned; GroupNode's constructor turns that into an empty string.
        attribs.TryGetValue(XmlNames.DefaultAttributeName, out value);
        return value;
    }

    /// <summary>
    /// Callbacks take no arguments and get everything they need from m_reader and the m_last*
    /// fields.
    /// </summary>
    private delegate void Callback();
}
#endregion
