/*
 * Answers lookup questions about a SchemaModel: room types, categories and entries for selection
 * lists, plus parsing and building of text identifiers and address strings. An identifier is a
 * space-separated string made of the schema prefix, a type key, an entry name, an optional 1-based
 * index and an optional room-type name. Configure has to run first because it builds the prefix
 * that every identifier starts with. Most list queries come in two forms: a read-only Pair list
 * and a ListItem list. Both forms fill an IEntrySink in a shared private helper, which turns each
 * entry into list rows through a converter chosen by the entry's runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Schema;
using System.Windows.Forms;

using log4net;
using Mivezo.Lotse.SymConSchemas;
using System.Web.UI.WebControls;

sealed class SymConSchemaProvider : ISymConSchema
{
    // The LOG4NET logger
    private static readonly ILog Log = LogManager.GetLogger(typeof(SymConSchemaProvider));

    /// <summary>
    /// Source of every lookup here: segments (room types by name), complex type maps (type key to
    /// categories), group maps (type key to entries by name) and element declarations (main
    /// groups).
    /// </summary>
    private SchemaModel _schemaModel;

    /// <summary>
    /// Read once at construction; it becomes the first part of the schema prefix.
    /// </summary>
    private String _symbolicTypeName;

    private String _procConType;
    private int _index;
    public static readonly String SchemaNamespace = "http://symcon.example/LotseSymCon";

    /// <summary>
    /// Stays null until Configure runs. String.StartsWith(null) throws ArgumentNullException, so
    /// parseSymCon cannot work before then.
    /// </summary>
    private String _schemaPrefix;

    /// <summary>
    /// Put verbatim in front of every address string, with no separator added.
    /// </summary>
    private String _addressInfoPrefix;

    /// <summary>
    /// Keyed by exact runtime type. convertToSchema looks up GetType(), so a subclass of a
    /// registered type finds no converter.
    /// </summary>
    private Dictionary<Type, EntryHandler> _converterDictionary = new Dictionary<Type, EntryHandler>();

    public SymConSchemaProvider(SchemaModel schemaModel)
    {
        _schemaModel = schemaModel;
        _symbolicTypeName = _schemaModel.GetTertiaryKey();

        // SchemaDefinition entries expand into one row per index of one room type, or of every
        // room type.
        this._converterDictionary[typeof(SchemaDefinition)] = new EntryHandler(this.ConvertSymConObj);
        // ConfigurationEntry entries give a single row and ignore the room type.
        this._converterDictionary[typeof(ConfigurationEntry)] = new EntryHandler(this.ConvertSymConVariant);
        // Emits one row per range number and ignores the room type. For example, first 1, last 3,
        // key "T", name "R" and group name "Range" give the values "prefix T R 1" to "prefix T R
        // 3" with the display texts "Range 1" to "Range 3".
        this._converterDictionary[typeof(RangeSymCon)] = new EntryHandler(
            delegate(IEntrySink schemaListBuilder, string key, GroupNode symCon, ValueRange roomType)
            {
                RangeSymCon symConMultiRange = symCon as RangeSymCon;
                // This handler is only reached for RangeSymCon objects, so the cast succeeds
                // there; the check keeps any other caller from dereferencing null.
                if (symConMultiRange != null)
                {
                    for (int i = symConMultiRange.GetFirstNumber(); i <= symConMultiRange.GetLastNumber(); i++)
                    {
                        schemaListBuilder.Add(this.GetSchemaPrefix() + " " + key +
                                                " " + symConMultiRange.Name + " " + i, symConMultiRange.GetGroupName() + " " + i);
                    }
                }
            }
        );
        // Same expansion as the range handler, but over GetLowerBound through GetUpperBound, both
        // inclusive.
        this._converterDictionary[typeof(IntervalGroup)] = new EntryHandler(
            delegate(IEntrySink schemaListBuilder, string key, GroupNode symCon, ValueRange roomType)
            {
                IntervalGroup symConRange = symCon as IntervalGroup;
                if (symConRange != null)
                {
                    for (int i = symConRange.GetLowerBound(); i <= symConRange.GetUpperBound(); i++)
                    {
                        schemaListBuilder.Add(this.GetSchemaPrefix() + " " + key +
                                                " " + symConRange.Name + " " + i, symConRange.GetGroupName() + " " + i);
                    }
                }
            }
        );
    }

    public String GetSymbolicTypeName()
    {
        return _symbolicTypeName;
    }

    /// <summary>
    /// Must be called before any getter methods!
    /// </summary>
    public void Configure(String procConType, int index, String addressInfoPrefix)
    {
        // A later call replaces the prefix, so identifiers built under the old prefix no longer
        // pass parseSymCon's prefix check.
        this._procConType = procConType;
        this._index = index;
        // Every identifier built or accepted by this provider starts with this prefix, so
        // identifiers are only valid for the processing control type and index set here.
        this._schemaPrefix = this._symbolicTypeName + "/" + this._procConType + "/" + this._index;
        // parseValue treats everything before the first space as the prefix, so the prefix parts
        // must not contain spaces.
        this._addressInfoPrefix = addressInfoPrefix;
    }

    public String GetSchemaPrefix()
    {
        return _schemaPrefix;
    }

    /// <summary>
    /// One row per segment, with the segment name as value and its caption as display text, in the
    /// model's enumeration order.
    /// </summary>
    public IList<Pair<string, string>> GetRoomTypes()
    {
        PairCollector schemaListBuilder = new PairCollector();

        this.addRoomTypes(schemaListBuilder);

        return schemaListBuilder.GetPairs().AsReadOnly();
    }

    /// <summary>
    /// Same rows as GetRoomTypes, but sorted by display text with culture-sensitive
    /// String.CompareTo; the returned list is the collector's own mutable list.
    /// </summary>
    public IList<ListItem> GetRoomTypesAsListItems()
    {
        ListItemCollector schemaListBuilder = new ListItemCollector();

        this.addRoomTypes(schemaListBuilder);
        schemaListBuilder.GetItems().Sort(delegate(ListItem i1, ListItem i2)
        {
            return i1.Text.CompareTo(i2.Text);
        });

        return schemaListBuilder.GetItems();
    }

    private void addRoomTypes(IEntrySink schemaListBuilder)
    {
        foreach (KeyValuePair<String, ValueRange> entry in this._schemaModel.GetSegments())
        {
            schemaListBuilder.Add(entry.Value.Name, entry.Value.GetCaption());
        }
    }

    /// <summary>
    /// Parses the identifier, then searches the type's categories for the first one holding an
    /// entry with that name. For a category with subcategories, the outputs are the category and
    /// subcategory names. For a flat category, the second output is the matched entry's Name. Both
    /// outputs stay empty when parsing fails or nothing matches.
    /// </summary>
    public void GetConfCategoryAndSubCategoryForSymCon(String symCon,
        out String confCategory, out String confSubCategory)
    {
        bool foundConf = false;
        confCategory = String.Empty;
        confSubCategory = String.Empty;

        String symConType = String.Empty;
        GroupNode symConBase = null;
        int docIndex = 0;
        ValueRange roomType = null;
        if (this.parseSymCon(symCon, out symConType, out symConBase, out docIndex, out roomType))
        {
            // Captured before the loop because the TryGetValue calls below reuse symConBase as
            // their out variable and overwrite it, with null on a miss.
            string symConName = symConBase.Name;

            IDictionary<string, SchemaCategory> confCategories = null;
            this._schemaModel.GetComplexTypeMaps().TryGetValue(symConType, out confCategories);
            if (confCategories != null)
            {
                foreach (KeyValuePair<string, SchemaCategory> pair in confCategories)
                {
                    SchemaCategory category = pair.Value;
                    if (category.GetSubCategories().Count != 0)
                    {
                        foreach (KeyValuePair<string, SchemaCategory> pair2 in
                            category.GetSubCategories())
                        {
                            SchemaCategory subCategory = pair2.Value;
                            if(subCategory.GetEntries().TryGetValue(symConName,
                                out symConBase))
                            {
                                confCategory = category.Name;
                                confSubCategory = subCategory.Name;
                                foundConf = true;
                                // This break leaves only the subcategory loop; the foundConf check
                                // below stops the category loop.
                                break;
                            }
                        }
                    } else {
                        if(category.GetEntries().TryGetValue(symConName,
                            out symConBase))
                        {
                            confCategory = category.Name;
                            confSubCategory = symConBase.Name;
                            foundConf = true;

                        }
                    }

                    // Categories are searched in dictionary enumeration order, so when several
                    // hold the same name, the first one enumerated wins.
                    if (foundConf)
                    {
                        break;
                    }
                }
            }
        }
    }

    public IList<Pair<String, String>> GetConfCategories(String symConType)
    {
        PairCollector schemaListBuilder = new PairCollector();
        this.addConfCategories(schemaListBuilder, symConType);
        return schemaListBuilder.GetPairs().AsReadOnly();
    }

    public IList<ListItem> GetConfCategoriesAsListItems(String symConType)
    {
        ListItemCollector schemaListBuilder = new ListItemCollector();
        this.addConfCategories(schemaListBuilder, symConType);
        schemaListBuilder.GetItems().Sort(delegate(ListItem i1, ListItem i2)
        {
            return i1.Text.CompareTo(i2.Text);
        });
        return schemaListBuilder.GetItems();
    }

    /// <summary>
    /// One row per category of the type, as name and label; an unknown type adds nothing.
    /// </summary>
    private void addConfCategories(IEntrySink schemaListBuilder, String symConType)
    {
        IDictionary<string, SchemaCategory> confCategories = null;
        this._schemaModel.GetComplexTypeMaps().TryGetValue(symConType, out confCategories);
        if (confCategories != null)
        {
            foreach (KeyValuePair<string, SchemaCategory> confCategory in
                confCategories)
            {
                Log.Debug("Key of ConfCategory:" + confCategory.Value.Name);
                 schemaListBuilder.Add(confCategory.Value.Name,
                     confCategory.Value.GetLabel());
            }
        }
    }

    public IList<Pair<String, String>> GetConfigurations(String symConType,
        String confCategory)
    {
        PairCollector schemaListBuilder = new PairCollector();

        this.addConfigurations(schemaListBuilder, symConType, confCategory);

        return schemaListBuilder.GetPairs().AsReadOnly();
    }

    public IList<ListItem> GetConfigurationsAsListItems(String symConType,
        String confCategory)
    {
        ListItemCollector schemaListBuilder = new ListItemCollector();

        this.addConfigurations(schemaListBuilder, symConType, confCategory);

        schemaListBuilder.GetItems().Sort(delegate(ListItem i1, ListItem i2)
        {
            return i1.Text.CompareTo(i2.Text);
        });

        return schemaListBuilder.GetItems();
    }

    /// <summary>
    /// Fills rows for one selection step. An empty category lists every entry of the type. A
    /// category with subcategories lists those subcategories. A flat category lists its entries.
    /// </summary>
    private void addConfigurations(IEntrySink schemaListBuilder,
        String symConType, String confCategory)
    {
        IDictionary<string, SchemaCategory> confCategories = null;
        if (this._schemaModel.GetComplexTypeMaps().TryGetValue(symConType, out confCategories))
        {
            IDictionary<string, GroupNode> confs;
            SchemaCategory confCat;
            
            // Entries come from the group map, not the category, but only when the type also
            // exists in the category map, because this branch sits inside that check.
            if (String.IsNullOrEmpty(confCategory))
            {

             confs = this.searchForSymConDictionary(symConType);
              if (confs != null)
              {
                  foreach (KeyValuePair<string, GroupNode> pair in confs)
                  {
                      schemaListBuilder.Add(pair.Value.Name, pair.Value.GetGroupName());                 
                  }
              }

            }
            else
            {
                confCat = null;
                // An unknown category name adds nothing.
                if (confCategories.TryGetValue(confCategory, out confCat))
                {
                    if (confCat.GetSubCategories().Count != 0)
                    {
                        addSubCategories(schemaListBuilder, confCat.GetSubCategories());
                    }
                    else
                    {
                        addSymCons(schemaListBuilder, confCat);
                    }
                }
            }
        }
    }



    private void addSubCategories(IEntrySink schemaListBuilder,
        IDictionary<string, SchemaCategory> subCategories)
    {
        foreach (KeyValuePair<string, SchemaCategory> pair in
            subCategories)
        {
            schemaListBuilder.Add(pair.Value.Name, pair.Value.GetLabel());
        }
    }

    private void addSymCons(IEntrySink schemaListBuilder,
        SchemaCategory confCategory)
    {
        foreach (KeyValuePair<string, GroupNode> pair in
            confCategory.GetEntries())
        {
            schemaListBuilder.Add(pair.Value.Name, pair.Value.GetGroupName());
        }
    }

    /// <summary>
    /// Builds the single row for an entry at a zero-based index within a room type, or returns null
    /// if the type, entry or room type is unknown or the index is out of range. Example: a room
    /// type with min 3 and max 5 allows indices 0 to 2, and index 2 gives "prefix type name 3
    /// room". The written index is 1-based, which matches parseSymCon's rejection of indices at or
    /// below 0.
    /// </summary>
    public Pair<String, String> GetSymCon(String symConType, String confName,
        int docIndex, String roomType)
    {
        Pair<String, String> returnPair = null;

        IDictionary<string, GroupNode> symCons = this.searchForSymConDictionary(symConType);
        ValueRange roomConfInfo = null;
        this._schemaModel.GetSegments().TryGetValue(roomType, out roomConfInfo);

        if (symCons != null && roomConfInfo != null && docIndex >= 0)
        {
            GroupNode symCon = null;
            symCons.TryGetValue(confName, out symCon);

            // The range is inclusive, so min 3 and max 5 hold 3 rooms.
            int maxRooms = roomConfInfo.GetMaxValue() - roomConfInfo.GetMinValue() + 1;

            if (symCon != null && docIndex < maxRooms)
            {
                String value = this.GetSchemaPrefix() + " " + symConType + " " + symCon.Name + " "
                    + (docIndex + 1) + " " + roomConfInfo.Name;
                String name = symCon.GetGroupName() + " " + (docIndex + 1) + " " + roomConfInfo.GetCaption();
                returnPair = new Pair<string, string>(value, name);
            }
        }

        return returnPair;
    }

    public IList<Pair<String, String>> GetSymCons(String symConType, String confCategory,
        String confSubCategory, String roomType)
    {
        PairCollector schemaListBuilder = new PairCollector();

        this.addSymCons(schemaListBuilder, symConType, confCategory, confSubCategory, roomType);

        return schemaListBuilder.GetPairs().AsReadOnly();
    }

    /// <summary>
    /// Returns the entry's group default, or an empty string when the type or entry is unknown.
    /// </summary>
    public String GetDefaultSwitchType(String symConType, String confName)
    {
        String retVal = String.Empty;
        IDictionary<string, GroupNode> symCons = this.searchForSymConDictionary(symConType);
        if (symCons != null)
        {
            GroupNode symCon = null;
            symCons.TryGetValue(confName, out symCon);
            if (symCon != null)
            {
                retVal = symCon.GetGroupDefault();
            }
        }
        return retVal;
    }

    /// <summary>
    /// Unlike the other ListItem variants, this returns rows in conversion order, without sorting.
    /// </summary>
    public IList<ListItem> GetSymConsAsListItems(String symConType, String confCategory,
        String confSubCategory, String roomType)
    {
        ListItemCollector schemaListBuilder = new ListItemCollector();

        this.addSymCons(schemaListBuilder, symConType, confCategory, confSubCategory, roomType);

        return schemaListBuilder.GetItems();
    }

    /// <summary>
    /// Converts the entries picked by category and subcategory. An empty or unknown room type
    /// leaves roomConfInfo null, and SchemaDefinition entries then expand across every room type.
    /// In a flat category, confSubCategory is compared with each entry's Name, not its key, and
    /// every match is converted. In a category with subcategories, it is looked up as a subcategory
    /// key and all that subcategory's entries are converted.
    /// </summary>
    private void addSymCons(IEntrySink schemaListBuilder, String symConType, String confCategory,
        String confSubCategory, String roomType)
    {
        ValueRange roomConfInfo = null;
        if (!String.IsNullOrEmpty(roomType))
        {
            this._schemaModel.GetSegments().TryGetValue(roomType, out roomConfInfo);
        }

        IDictionary<String, SchemaCategory> confCategories = null;
        if (this._schemaModel.GetComplexTypeMaps().TryGetValue(symConType, out confCategories))
        {
            SchemaCategory configCategoryType = null;
            if (confCategories.TryGetValue(confCategory, out configCategoryType))
            {
                if (configCategoryType.GetSubCategories().Count == 0)
                {
                    foreach (KeyValuePair<string, GroupNode> pair in configCategoryType.GetEntries())
                    {
                        if (confSubCategory == pair.Value.Name)
                        {
                            this.convertToSchema(schemaListBuilder, symConType, pair.Value, roomConfInfo);
                        }
                    }
                }
                else
                {
                    SchemaCategory selectedConfCategory = null;
                    if (configCategoryType.GetSubCategories().TryGetValue(confSubCategory, out selectedConfCategory))
                    {
                        foreach (KeyValuePair<string, GroupNode> symCon in selectedConfCategory.GetEntries())
                        {
                            this.convertToSchema(schemaListBuilder, symConType, symCon.Value, roomConfInfo);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Dispatches on the entry's exact runtime type. With no registered converter, an error is
    /// logged and no rows are added.
    /// </summary>
    private void convertToSchema(IEntrySink schemaListBuilder,
        String symConType, GroupNode symCon, ValueRange roomConfInfo)
    {
        EntryHandler converter = null;
        if (this._converterDictionary.TryGetValue(symCon.GetType(), out converter))
        {
            converter.Invoke(schemaListBuilder, symConType, symCon, roomConfInfo);
        }
        else
        {
            Log.Error("Converter for type " + symCon.GetType().Name + " not found!");
        }
    }

    /// <summary>
    /// With no room type, rows are made for every segment; otherwise only for the given segment.
    /// </summary>
    private void ConvertSymConObj(IEntrySink schemaListBuilder, String key,
        GroupNode symCon, ValueRange roomType)
    {
        if (roomType == null)
        {
            this.ConvertSymConObjInternal(schemaListBuilder, key, symCon.Name,
                symCon.GetGroupName());
        }
        else
        {
            this.addToListBuilderMultipleRoom(schemaListBuilder, key, symCon.Name,
                symCon.GetGroupName(), roomType);
        }
    }

    /// <summary>
    /// One row per entry, made of the prefix, key and entry name with no index or room part;
    /// roomType is not used.
    /// </summary>
    private void ConvertSymConVariant(IEntrySink schemaListBuilder, String key,
        GroupNode symCon, ValueRange roomType)
    {
       schemaListBuilder.Add(this.GetSchemaPrefix() + " " + key +
      " " + symCon.Name,
               symCon.GetGroupName());
    }

    /// <summary>
    /// Segments are ordered by caption with the default comparer, so the row order does not depend
    /// on dictionary order.
    /// </summary>
    private void ConvertSymConObjInternal(
        IEntrySink schemaListBuilder, String key,
        String symName, String displayValue)
    {
        foreach (KeyValuePair<string, ValueRange> entry in
            this._schemaModel.GetSegments().OrderBy(pair => pair.Value.GetCaption()))
        {
            this.addToListBuilderMultipleRoom(schemaListBuilder, key, symName,
                displayValue, entry.Value);
        }
    }

    /// <summary>
    /// Numbers rooms from 1 to the segment's size, not from min to max. Example: min 3 and max 5
    /// give rows with indices 1, 2 and 3; FormatMatchingConfigAttribute maps index 1 back to room
    /// 3. If max is below min, the count is zero or less and nothing is added.
    /// </summary>
    private void addToListBuilderMultipleRoom(
        IEntrySink schemaListBuilder, String key,
        String symName, String displayValue, ValueRange roomType)
    {

        int totalNumberOfRooms = roomType.GetMaxValue() - roomType.GetMinValue() + 1;
        for (int i = 1; i <= totalNumberOfRooms; i++)
        {
            String addToValue = this.GetSchemaPrefix() + " " + key +
                " " + symName + " " + i + " " + roomType.Name;
            String addToDisplayValue = displayValue + " " + i + " "
                + roomType.GetCaption();
            schemaListBuilder.Add(addToValue, addToDisplayValue);
        }
    }

    public IList<Pair<String, String>> GetSymCons(String symConType, String roomType)
    {
        PairCollector schemaListBuilder = new PairCollector();

        this.addSymCons(schemaListBuilder, symConType, roomType);

        return schemaListBuilder.GetPairs().AsReadOnly();
    }

    public IList<ListItem> GetSymConsAsListItems(String symConType, String roomType)
    {
        ListItemCollector schemaListBuilder = new ListItemCollector();

        this.addSymCons(schemaListBuilder, symConType, roomType);

        return schemaListBuilder.GetItems();
    }

    /// <summary>
    /// Needs a known room type; an unknown name adds no rows, unlike the four-argument overload,
    /// where it means every room type.
    /// </summary>
    private void addSymCons(IEntrySink schemaListBuilder,
        String symConType, String roomType)
    {
        IDictionary<string, GroupNode> symCons =
            this.searchForSymConDictionary(symConType);
        ValueRange roomConf = null;
        this._schemaModel.GetSegments().TryGetValue(roomType, out roomConf);

        if (symCons != null && roomConf != null)
        {
            foreach (KeyValuePair<string, GroupNode> symCon in symCons)
            {
                this.convertToSchema(schemaListBuilder, symConType, symCon.Value, roomConf);
            }
        }
    }

    public IList<Pair<String, String>> GetSymCons(String symConType)
    {
        PairCollector schemaListBuilder = new PairCollector();

        this.addSymCons(schemaListBuilder, symConType);

        return schemaListBuilder.GetPairs().AsReadOnly();
    }

    public IList<ListItem> GetSymConsAsListItems(String symConType)
    {
        ListItemCollector schemaListBuilder = new ListItemCollector();

        this.addSymCons(schemaListBuilder, symConType);

        return schemaListBuilder.GetItems();
    }

    /// <summary>
    /// Passes no room type, so SchemaDefinition entries expand across all segments, ordered by
    /// caption.
    /// </summary>
    private void addSymCons(IEntrySink schemaListBuilder, String symConType)
    {
        IDictionary<string, GroupNode> symCons = this.searchForSymConDictionary(symConType);

        if (symCons != null)
        {
            foreach (KeyValuePair<string, GroupNode> symCon in symCons)
            {
                this.convertToSchema(schemaListBuilder, symConType, symCon.Value, null);
            }
        }
    }

    /// <summary>
    /// Expects exactly three '/'-separated integers, so "1/2/3" gives 1, 2 and 3 and returns true.
    /// Any other part count returns false with all outputs 0. A non-numeric part returns false, but
    /// the parts already parsed keep their values. A number outside int's range raises
    /// OverflowException, which reaches the caller.
    /// </summary>
    private bool ParseAddressInfo(String addressInfo, out int mainGroup,
        out int middleGroup, out int subGroup)
    {
        bool retVal = false;

        mainGroup = 0;
        middleGroup = 0;
        subGroup = 0;

        String[] splited = addressInfo.Split('/');

        if (splited.Length == 3)
        {
            try
            {
                mainGroup = Convert.ToInt32(splited[0]);
                middleGroup = Convert.ToInt32(splited[1]);
                subGroup = Convert.ToInt32(splited[2]);
                retVal = true;
            }
            catch (FormatException ex)
            {
                Log.Debug(ex);
            }
        }

        return retVal;
    }

    /// <summary>
    /// Linear scan; returns the first main group with that number in enumeration order, or null.
    /// </summary>
    private CategoryGroup SearchForMainGroup(int mainGroupNumber)
    {
        CategoryGroup mainGroup = null;
        foreach (KeyValuePair<string, CategoryGroup> entry in this._schemaModel.GetElementDeclarations())
        {
            if (mainGroupNumber == entry.Value.GetMainGroupNumber())
            {
                mainGroup = entry.Value;
                break;
            }
        }
        return mainGroup;
    }

    /// <summary>
    /// Returns null for a null main group or when no middle-group reference has that position.
    /// </summary>
    private ElementReference SearchForMiddleGroup(CategoryGroup mainGroup, int middleGroupNumber)
    {
        ElementReference middleGroup = null;
        if (mainGroup != null)
        {
            foreach (KeyValuePair<string, ElementReference> entry in mainGroup.GetMiddleGroups())
            {
                if (middleGroupNumber == entry.Value.GetPosition())
                {
                    middleGroup = entry.Value;
                    break;
                }
            }
        }
        return middleGroup;
    }

    /// <summary>
    /// Parses the identifier and pairs each child's address with the child's name. Only
    /// FieldBinding children get an address, and only when the identifier names a room type. A
    /// failed parse gives an empty list.
    /// </summary>
    public IList<Pair<string, string>> GetAddressInfoConAttributePairs(string addrInfo)
    {
        List<Pair<String, String>> returnList = new List<Pair<String, String>>();

        String symConType = String.Empty;
        String value = String.Empty;
        GroupNode symConBase = null;
        int docIndex = 0;
        ValueRange roomType = null;
        if (this.parseSymCon(addrInfo, out symConType, out symConBase, out docIndex, out roomType))
        {
            foreach (INamedItem sibAttribute in symConBase.GetChildren())
            {
                value = this.FormatMatchingConfigAttribute(docIndex, roomType, sibAttribute);
                if (!String.IsNullOrEmpty(value))
                {
                    returnList.Add(new Pair<string, string>(value, sibAttribute.Name));
                }
            }

        }

        return returnList.AsReadOnly();
    }

    /// <summary>
    /// Chooses among three cases by the identifier's shape. With no index and no room, AddressEntry
    /// children give fixed addresses with index -1. With an index but no room, RangeDescriptor
    /// children give computed addresses, and SchemaEntry children give entries without an address
    /// but with their child names. With both, FieldBinding children give addresses within the room
    /// type.
    /// </summary>
    public IList<MatchingConf> GetMatchingConf(String addrInfo)
    {
        List<MatchingConf> matchingConfs = new List<MatchingConf>();

        String symConType = String.Empty;
        String value = String.Empty;
        GroupNode symConBase = null;
        int docIndex = 0;
        ValueRange roomType = null;
        if (this.parseSymCon(addrInfo, out symConType, out symConBase, out docIndex, out roomType))
        {
            // parseSymCon returns -1 only when the index part is absent, because a present index
            // at or below 0 fails parsing; so a negative value here means "no index".
            if (roomType == null && docIndex < 0)
            {
                foreach (INamedItem sibAttribute in symConBase.GetChildren())
                {
                    // Children that are not AddressEntry become null through the cast, format to
                    // an empty string and are skipped.
                    value = this.FormatMatchingConfigAttribute(sibAttribute as AddressEntry);
                    if (!String.IsNullOrEmpty(value))
                    {

                        matchingConfs.Add(new MatchingConf(
                            value, sibAttribute.Name, -1,
                            sibAttribute.IsActive(),
                            sibAttribute.IsVisible(),
                            sibAttribute.IsLocked(),
                            sibAttribute.GetSourceName()
                            ));
                    }
                }
            }
            else if (roomType == null && docIndex >= 0)
            {
                // parseValue only reads a room part when an index part is present, so reaching the
                // last branch below always means a room type and an index of 1 or more.
                foreach (INamedItem sibAttribute in symConBase.GetChildren())
                {
                    if (sibAttribute is RangeDescriptor)
                    {
                        value = this.FormatMatchingConfigAttributeForSymConMultiRange(
                            sibAttribute as RangeDescriptor, docIndex);
                        if (!String.IsNullOrEmpty(value))
                        {
                            matchingConfs.Add(new MatchingConf(
                                    value, sibAttribute.Name, docIndex,
                                    sibAttribute.IsActive(), sibAttribute.IsVisible(),
                                    sibAttribute.IsLocked(), sibAttribute.GetSourceName()));
                        }
                    }
                    else
                    {
                        // Children that are neither RangeDescriptor nor SchemaEntry become null
                        // and are skipped.
                        MatchingConf matchingConf = this.NormalSibAttributeHandling
                            (sibAttribute as SchemaEntry, docIndex);
                        if (matchingConf != null)
                        {
                            matchingConfs.Add(matchingConf);
                        }
                    }
                }
            }
            else
            {
                foreach (INamedItem sibAttribute in symConBase.GetChildren())
                {
                    value = this.FormatMatchingConfigAttribute(docIndex,
                        roomType, rangeItem: sibAttribute);

                    if (!String.IsNullOrEmpty(value))
                    {

                        matchingConfs.Add(new MatchingConf(
                            value, sibAttribute.Name, docIndex,
                            sibAttribute.IsActive(),
                            sibAttribute.IsVisible(),
                            sibAttribute.IsLocked(),
                            sibAttribute.GetSourceName()
                            ));
                    }
                }
            }
        }

        return matchingConfs.AsReadOnly();
    }

    /// <summary>
    /// Builds an entry with a null value for a child with no computed address, and copies the names
    /// of its child items into MatchNames.
    /// </summary>
    private MatchingConf NormalSibAttributeHandling(SchemaEntry rangeItem, int docIndex)
    {
        MatchingConf returnMatchConf = null;
        if (rangeItem != null)
        {
            returnMatchConf = new MatchingConf(null,
                rangeItem.Name, docIndex,
                rangeItem.IsActive(),
                rangeItem.IsVisible(),
                rangeItem.IsLocked(),
                rangeItem.GetSourceName());

            foreach (ChildItem xsdItem in rangeItem.GetChildItems())
            {
                returnMatchConf.MatchNames.Add(xsdItem.Name);
            }
        }
        return returnMatchConf;
    }

    /// <summary>
    /// Main and middle groups come from the binding's source and target, and the room number is the
    /// segment's minimum plus the 1-based index minus 1. Example: min 3 and index 2 give room 4.
    /// </summary>
    private string FormatMatchingConfigAttribute(int docIndex, ValueRange roomType,
        INamedItem rangeItem)
    {
        string retVal = String.Empty;
        FieldBinding fieldBinding = rangeItem as FieldBinding;
        // A field binding has an address only within a room type.
        if (fieldBinding != null && roomType != null)
        {
            int mainGroup = fieldBinding.GetSource().GetMainGroupNumber();
            int middleGroup = fieldBinding.GetTarget().GetPosition();
            int roomNumber = roomType.GetMinValue() + docIndex - 1;
            retVal = this.formatMatchingConfigAttribute(mainGroup, middleGroup, roomNumber);
        }
        return retVal;
    }

    private string formatMatchingConfigAttribute(int mainGroup, int middleGroup, int roomNumber)
    {
        String retVal = String.Empty;

        String mainGroupPrefix = String.Empty;
        String roomNumberPrefix = String.Empty;

        this.setPrefixes(mainGroup, roomNumber, out mainGroupPrefix,
            out roomNumberPrefix);

        // Example with an empty address prefix: main group 5, middle group 2, room 7 gives
        // TN_PREFIX + "5/2/" + TN_ONE_DIG_PREFIX + "7".
        retVal = this._addressInfoPrefix + mainGroupPrefix + mainGroup + "/" +
            middleGroup + "/" + roomNumberPrefix + roomNumber;

        return retVal;
    }

    /// <summary>
    /// A main group below 10 gets TN_PREFIX. A room number below 10 gets TN_ONE_DIG_PREFIX, 10 to
    /// 99 gets TN_PREFIX, and 100 or more gets none. Negative numbers also fall into the below-10
    /// cases.
    /// </summary>
    private void setPrefixes(int mainGroup, int roomNumber,
        out String mainGroupPrefix, out String roomNumberPrefix)
    {
        mainGroupPrefix = String.Empty;
        if (mainGroup < 10)
        {
            mainGroupPrefix = ProtoField.TN_PREFIX;
        }
        roomNumberPrefix = String.Empty;
        if (roomNumber < 10)
        {
            roomNumberPrefix = ProtoField.TN_ONE_DIG_PREFIX;
        }
        else if (roomNumber < 100)
        {
            roomNumberPrefix = ProtoField.TN_PREFIX;
        }
    }

    /// <summary>
    /// Uses the entry's function number as the room part; a null entry gives an empty string.
    /// </summary>
    private string FormatMatchingConfigAttribute(AddressEntry addressEntry)
    {
        string retVal = String.Empty;
        if (addressEntry != null)
        {
            int mainGroup = addressEntry.GetMainGroup();
            int middleGroup = addressEntry.GetMiddleGroup();
            int roomNumber = addressEntry.GetFunctionNumber();
            retVal = this.formatMatchingConfigAttribute(mainGroup, middleGroup, roomNumber);
        }
        return retVal;
    }

    /// <summary>
    /// Each of position, offset and length is used when it is 0 or more, and is replaced by the
    /// given index when negative. Example: position 5, offset -1, length 7 and index 2 give 5, 2
    /// and 7. GetMatchingConf passes the 1-based identifier index directly, with no segment minimum
    /// added.
    /// </summary>
    private string FormatMatchingConfigAttributeForSymConMultiRange(
        RangeDescriptor rangeItemRange, int roomNumber)
    {
        string retVal = String.Empty;
        if (rangeItemRange != null)
        {
            int mainGroup = rangeItemRange.GetPosition() >= 0 ?
                rangeItemRange.GetPosition() : roomNumber;

            int middleGroup = rangeItemRange.GetOffset() >= 0 ?
                rangeItemRange.GetOffset() : roomNumber;

            int roomNumberValue = rangeItemRange.GetLength() >= 0 ?
                rangeItemRange.GetLength() : roomNumber;

            retVal = formatMatchingConfigAttribute(mainGroup, middleGroup, roomNumberValue);
        }
        return retVal;
    }

    /// <summary>
    /// Gives names instead of model objects: the room type is empty when absent and the index is -1
    /// when absent. On failure, confName and roomType stay empty, but symConType and docIndex may
    /// still hold values from a partial parse.
    /// </summary>
    public bool ParseSymCon(String symCon, out String symConType, out String confName,
        out int docIndex, out String roomType)
    {
        confName = String.Empty;
        roomType = String.Empty;

        GroupNode symConBase = null;
        ValueRange confInfo = null;

        bool retVal = this.parseSymCon(symCon, out symConType, out symConBase, out docIndex, out confInfo);

        if (retVal)
        {
            confName = symConBase.Name;
            if (confInfo != null)
            {
                roomType = confInfo.Name;
            }
        }

        return retVal;
    }

    /// <summary>
    /// Expects "prefix type entry [index [room]]". Example: with prefix "S/P/0", "S/P/0 T E 2 R"
    /// gives type T, entry E, index 2 and room R. It returns false for an unknown type or entry, an
    /// index that is not a number or is at or below 0, or an unknown room name.
    /// </summary>
    private bool parseSymCon(String symCon, out String symConType, 
        out GroupNode symConBase, out int docIndex, out ValueRange roomType)
    {
        // Identifiers may be given without the schema prefix; the default one is added so the
        // prefix check below can match.
        if (!symCon.StartsWith(this.GetSchemaPrefix()))
        {
            symCon = SymConSchemaPool.s_DefaultSchemaPrefixIfNoPrefix + " " + symCon;
        }

        bool returnVal = false;
        
        symConType = String.Empty;
        symConBase = null;
        docIndex = 0;
        roomType = null;
        // If the default prefix prepended above differs from this provider's prefix, this check
        // fails and the parse returns false.
        if (symCon.StartsWith(this.GetSchemaPrefix()))
        {
            String symConTypeStr = String.Empty;
            String symConStr = String.Empty;
            String docIndexStr = String.Empty;
            String roomTypeStr = String.Empty;
            if (this.parseValue(symCon, out symConTypeStr, out symConStr, out docIndexStr, out roomTypeStr))
            {
                IDictionary<string, GroupNode> symCons = this.searchForSymConDictionary(
                    symConTypeStr);
                GroupNode foundConfObj = this.searchForSymCon(symCons, symConStr);
                if (foundConfObj != null)
                {
                    symConType = symConTypeStr;
                    symConBase = foundConfObj;
                    // An absent index becomes -1 so callers can tell "no index" from a given
                    // index.
                    docIndex = docIndexStr == null ? -1 : this.parseDocIndex(docIndexStr);
                    roomType = roomTypeStr == null ? null : parseRoomType(roomTypeStr);

                    // Only parts that are present but invalid cause rejection; missing optional
                    // parts are allowed.
                    if ((docIndexStr != null && docIndex <= 0) ||
                        (roomTypeStr != null && roomType == null))
                    {
                        returnVal = false;
                    }    
                    else
                    {
                        returnVal = true;
                    }
                }
            }
        }

        return returnVal;
    }

    /// <summary>
    /// Splits on single spaces and accepts 3 to 5 tokens, ignoring token 0, which is the prefix.
    /// Type keys and entry names therefore cannot contain spaces. Two spaces in a row create an
    /// empty token that shifts the parts that follow.
    /// </summary>
    private bool parseValue(string value, out string symConType, out string symConName,
        out string docIndex, out string roomType)
    {
        bool returnVal = false;
        symConType = null;
        symConName = null;
        docIndex = null;
        roomType = null;

        String[] splitedString = value.Split(' ');

        if (splitedString.Length <= 5)
        {
            if (splitedString.Length >= 3)
            {
                symConType = splitedString[1];
                symConName = splitedString[2];
                returnVal = true;
            }
            if (splitedString.Length >= 4)
            {
                docIndex = splitedString[3];
            }
            if (splitedString.Length == 5)
            {
                roomType = splitedString[4];
            }
        }

        return returnVal;
    }

    /// <summary>
    /// Returns null for an unknown type key; the callers here check for that.
    /// </summary>
    private IDictionary<string, GroupNode> searchForSymConDictionary(
        String confTypeStr)
    {
        IDictionary<string, GroupNode> symCons = null;
        this._schemaModel.GetGroupMaps().TryGetValue(confTypeStr, out symCons);
        return symCons;
    }

    private GroupNode searchForSymCon(
        IDictionary<string, GroupNode> symCons, String confNameStr)
    {
        GroupNode symCon = null;
        if (symCons != null)
        {
            symCons.TryGetValue(confNameStr, out symCon);
        }
        return symCon;
    }

    /// <summary>
    /// A non-numeric string gives -1, which parseSymCon then rejects. A number outside int's range
    /// raises OverflowException instead.
    /// </summary>
    private int parseDocIndex(String indexStr)
    {
        int returnValue = -1;
        try
        {
            returnValue = Convert.ToInt32(indexStr);
        }
        catch (FormatException ex)
        {
            if (Log.IsWarnEnabled)
            {
                Log.Warn("Invalid number format:\"" + indexStr + "\"", ex);
            }
        }
        return returnValue;
    }

    private ValueRange parseRoomType(String roomTypeStr)
    {
        ValueRange roomType = null;
        this._schemaModel.GetSegments().TryGetValue(roomTypeStr, out roomType);
        return roomType;
    }

    /// <summary>
    /// Example: group name "Light", index 2 and room caption "Kitchen" give "Light 2 Kitchen".
    /// Without a room, the result is "Light 2"; without an index, just "Light". A failed parse
    /// gives an empty string.
    /// </summary>
    public String GetLocalizedSymCon(string fullSymCon)
    {
        String returnVal = String.Empty;
        String symConType = String.Empty;
        GroupNode symConBase = null;
        int docIndex = 0;
        ValueRange roomType = null;
        if (this.parseSymCon(fullSymCon, out symConType, out symConBase, out docIndex, out roomType))
        {
            if(docIndex > 0 && roomType != null) {
                returnVal = symConBase.GetGroupName() + " " + docIndex + " " + roomType.GetCaption();
            } else if(docIndex > 0) {
                returnVal = symConBase.GetGroupName() + " " + docIndex;
            } else {
                returnVal = symConBase.GetGroupName();
            }
        }

        return returnVal;
    }

    public bool ParseAdressInfo(String addressInfo, out int mainGroup,
        out int middleGroup, out int subGroup)
    {
        return this.ParseAddressInfo(addressInfo, out mainGroup,
            out middleGroup, out subGroup);
    }

    /// <summary>
    /// Returns the name of the first main group with that number, or an empty string.
    /// </summary>
    public String GetCategorieNameByMainGroup(int mainGroup)
    {
        CategoryGroup foundMainGroup = this.SearchForMainGroup(mainGroup);
        if (foundMainGroup != null)
        {
            return foundMainGroup.Name;
        }
        return String.Empty;
    }

    /// <summary>
    /// Looks up the middle group by position inside the matching main group; an unknown number at
    /// either level gives an empty string.
    /// </summary>
    public String GetFunctionNameByMiddleGroup(int mainGroup, int middleGroup)
    {
        ElementReference foundMiddleGroup = this.SearchForMiddleGroup(
            this.SearchForMainGroup(mainGroup), middleGroup);
        if (foundMiddleGroup != null)
        {
            return foundMiddleGroup.Name;
        }
        return String.Empty;
    }

    public String GetLocalizedCategorieNameByMainGroup(int mainGroup)
    {
        String returnVal = String.Empty;
        CategoryGroup foundMainGroup = this.SearchForMainGroup(mainGroup);
        if (foundMainGroup != null)
        {
            returnVal = foundMainGroup.GetLocalizedName();
        }
        return returnVal;
    }

    public String GetLocalizedFunctionNameByMiddleGroup(int mainGroup, int middleGroup)
    {
        String returnVal = String.Empty;
        ElementReference foundMiddleGroup = this.SearchForMiddleGroup(
            this.SearchForMainGroup(mainGroup), middleGroup);
        if (foundMiddleGroup != null)
        {
            returnVal = foundMiddleGroup.GetReferenceName();
        }
        return returnVal;
    }

    /// <summary>
    /// Signature shared by all converters; confKey is the type key written into each identifier.
    /// </summary>
    private delegate void EntryHandler(
        IEntrySink schemaListBuilder, String confKey,
        GroupNode symCon, ValueRange roomType);

    /// <summary>
    /// Lets each add helper fill either Pair rows or ListItem rows without duplicating the
    /// traversal.
    /// </summary>
    private interface IEntrySink
    {
        void Add(String value, String displayValue);
    }

    /// <summary>
    /// GetPairs returns the live list; the public methods wrap it with AsReadOnly before returning
    /// it.
    /// </summary>
    private sealed class PairCollector : IEntrySink
    {
        private List<Pair<String, String>> _innerList;

        public PairCollector()
        {
            this.SetPairs(new List<Pair<String, String>>());
        }

        public void Add(String value, String displayValue)
        {
            this.GetPairs().Add(new Pair<string, string>(value, displayValue));
        }

        public List<Pair<string, string>> GetPairs()
        {
            return _innerList;
        }

        private void SetPairs(List<Pair<string, string>> value)
        {
            this._innerList = value;
        }
    }

    private sealed class ListItemCollector : IEntrySink
    {
        private List<ListItem> _innerList;

        public ListItemCollector()
        {
            this.SetItems(new List<ListItem>());
        }

        public void Add(String value, String displayValue)
        {
            // ListItem takes the display text first and the value second, the reverse of Add's
            // order.
            this.GetItems().Add(new ListItem(displayValue, value));
        }

        /// <summary>
        /// Returns the live list, so the Sort calls in the public methods reorder it in place.
        /// </summary>
        public List<ListItem> GetItems()
        {
            return _innerList;
        }

        private void SetItems(List<ListItem> value)
        {
            this._innerList = value;
        }
    }
}
