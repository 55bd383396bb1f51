using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace Mivezo.Lotse.SymConSchemas {
    /// <summary>
    /// A schema for symconfrom symbols.
    /// </summary>
    public interface ISymConSchema {
        
        /// <summary>
        /// Returns the name of the schema, like DefaultSchema.  This is the built-in schema name. It is fix and also the first part of full qualified symbolic name like form DefaultSchema.Control§FL_1!.Shutter!
        /// </summary>
        /// <returns>The name of the scheme.</returns>
        string GetSymbolicTypeName();
        
        /// <summary>
        /// Configures the schema for a processing control type.
        /// </summary>
        /// <param name="procConType">The processing control type, like KNXFieldIBus. KNXFieldBus is the default value.</param>
        /// <param name="index">The device index number. It is interpreted in the context of the processing control type.</param>
        /// <param name="addressInfoPrefix">Is a prefix for address information. This is the absolute part of the address information e.g. %Bim-KNX/SEW/HL-1/STR-1/RFS-1/KNX-1!</param>
        void Configure(string procConType, int index, string addressInfoPrefix);

        /// <summary>
        /// Returns the schema prefix.
        /// </summary>
        /// <returns>The schema prefix.</returns>
        string GetSchemaPrefix();
        
        /// <summary>
        /// Returns all available room type names and parameters.
        /// </summary>
        /// <returns>A list of room types. The name is the first pair element and the params are the second pair element.</returns>
        IList<Pair<string, string>> GetRoomTypes();

        /// <summary>
        /// Returns all available room type names and parameters as list items.
        /// </summary>
        /// <returns>A list of list items with name and parameters as coded values.</returns>
        IList<ListItem> GetRoomTypesAsListItems();

        /// <summary>
        /// Determines the configuration category and the sub category or configuration of a SymCon.
        /// </summary>
        /// <param name="symCon">A full qualified symbolic name.</param>
        /// <param name="category">The configuration category.</param>
        /// <param name="subCategoryOrConf">The sub category or the configuration.</param>
        void GetConfCategoryAndSubCategoryForSymCon(string symCon, out string category, out string subCategoryOrConf);

        /// <summary>
        /// Return all configuration categories for a schema and a room type. Use only room types, which are returned by GetRoomTypes. You don't need include the schema prefix.
        /// </summary>
        /// <param name="controlXmlName">The XML name of the control whose configurations are to be returned (case independent).</param>
        /// <returns>A collection of category representations. The first element of the returned pair is the category name and the second is the category language independent representation.</returns>
        IList<Pair<string, string>> GetConfCategories(string controlXmlName);

        /// <summary>
        /// Return all configuration categories for a schema, a room type and a configuration as list items. Use only room types, which are returned by GetRoomTypes. You don't need include the schema prefix.
        /// </summary>
        /// <param name="controlXmlName">The XML name of the control whose configurations are to be returned (case independent).</param>
        /// <returns>A collection of category representations. Each list item is a category name and the value is the coded category, which is language independent.</returns>
        IList<ListItem> GetConfCategoriesAsListItems(string controlXmlName);

        /// <summary>
        /// Returns all configurations for a schema and a type of a control and a configuration category. You don't need include the schema prefix.
        /// </summary>
        /// <param name="controlXmlName">The XML name of the control whose configurations are to be returned (case independent).</param>
        /// <param name="parameter">The category, which is configured by usage of GetConfCategory. If none is specified all categories are returned.</param>
        /// <returns>The configuration name as the first pair elements and the configuration description as the second.</returns>
        IList<Pair<string, string>> GetConfigurations(string controlXmlName, string confCategory);

        /// <summary>
        /// Returns all configurations as list items for a schema and a type of a control and a configuration category. You don't need include the schema prefix.
        /// </summary>
        /// <param name="controlXmlName">The XML name of the control whose configurations are to be returned (case independent).</param>
        /// <param name="parameter">The category, which is configured by usage of GetConfCategory. If none is specified all categories are returned.</param>
        /// <returns>A collection of configuration representations as list items.</returns>
        IList<ListItem> GetConfigurationsAsListItems(string controlXmlName, string confCategory);

        /// <summary>
        /// Returns the SymCon for a control type, configuration and a room type. The configuration and room type are concrete values used to select the matching SymCon. Use only control configurations and room types, which are returned by other methods. You don't need include the schema prefix in configuration.
        /// </summary>
        /// <param name="controlXmlName">The XML name of the control (case independent).</param>
        /// <param name="configurationName">A configuration name.</param>
        /// <param name="index">The index is the user defined value designating the concrete device address or field bus index in use.</param>
        /// <param name="roomType">A room type, which previously was retrun by GetRoomType.</param>
        /// <returns>The SymCon plus descriptor as a pair.</returns>
        Pair<string, string> GetSymCon(string controlXmlName, string configurationName, int index, string roomType);

        /// <summary>
        /// Returns all SymCons as pairs for a known control type, configurations, configuration category and a room type. The configuration and room type could be wildcards.
        /// </summary>
        /// <param name="controlXmlName">The XML name of the control (case independent).</param>
        /// <param name="confCategory">The configuration category, which is configured by usage of GetConfCategory. If none is specified all categories are returned.</param>
        /// <param name="confName">The configuration name, which is configured by usage of GetConfigurations(controlType). If null or ? wildcards are being assumed.</param>
        /// <param name="roomType">A room type, which previously was retrun by GetRoomYtpe or a wildcard, like HL-? if null ? is being assumed.</param>
        /// <returns>The SymCon plus descriptor as a pair.</returns>
        IList<Pair<string, string>> GetSymCons(string controlXmlName, string confCategory, string confName, string roomType);

        /// <summary>
        /// Returns all SymCons as list items for a known control type, configurations, configuration category and a room type. The configuration and room type could be wildcards.
        /// </summary>
        /// <param name="controlXmlName">The XML name of the control (case independent).</param>
        /// <param name="confCategory">The configuration category, which is configured by usage of GetConfCategory. If none is specified all categories are returned.</param>
        /// <param name="confName">The configuration name, which is configured by usage of GetConfigurations(controlType). If null or ? wildcards are being assumed.</param>
        /// <param name="roomType">A room type another wildcard, like CR-1. null or ? is being assumed that all room types are returned.</param>
        /// <returns>A collection of SymCon representations.</returns>
        IList<ListItem> GetSymConsAsListItems(string controlXmlName, string confCategory, string confName, string roomType);

        /// <summary>
        /// Returns the default switch type for a configuration.
        /// </summary>
        /// <param name="controlXmlName">The XML name of the control name.</param>
        /// <param name="confName">The configuration name.</param>
        /// <returns>The default switch type.</returns>
        string GetDefaultSwitchType(string controlXmlName, string confName);

        /// <summary>
        /// Returns all SymCons as pairs for a known control type and a room type. The configuration and room type could be wildcards.
        /// </summary>
        /// <param name="controlXmlName">The XML name of the control (case independent).</param>
        /// <param name="roomType">A room type, which previously was retun by GetRoomYtpe or a wildcard, like HL-? if null ? is being assumed.</param>
        /// <returns>The SymCon plus descriptor as a pair.</returns>
        IList<Pair<string, string>> GetSymCons(string controlXmlName, string roomType);

        /// <summary>
        /// Returns all SymCons as list items for a known control type and a room type. The room type could be the wildcards.
        /// </summary>
        /// <param name="controlXmlName">The XML name of the control (case independent).</param>
        /// <param name="roomType">A room type or a wildcard, like CR-1. If null, * is being assumed.</param>
        /// <returns>A collection of SymCon representations.</returns>
        IList<ListItem> GetSymConsAsListItems(string controlXmlName, string roomType);

        /// <summary>
        /// Returns all SymCons for a known control type. The room type could be the wildcards.
        /// </summary>
        /// <param name="controlXmlName">The XML name of the control (case independent).</param>
        /// <returns>The SymCon plus descriptor as a pair.</returns>
        IList<Pair<string, string>> GetSymCons(string controlXmlName);

        /// <summary>
        /// Returns all SymCons as list items for a known control type. The room type could be the wildcards.
        /// </summary>
        /// <param name="controlXmlName">The XML name of the control (case independent).</param>
        /// <returns>A collection of SymCon representations.</returns>
        IList<ListItem> GetSymConsAsListItems(string controlXmlName);

        /// <summary>
        /// Returns the matching names for a symCon and return all pairs as values of the return value. If there is no matching, null is returned.
        /// </summary>
        /// <param name="symCon">A full qualified symbolic name.</param>
        /// <returns>A pair list, which contains the address info as first and the connection attributes for it as second.</returns>
        IList<Pair<string, string>> GetAddressInfoConAttributePairs(string symCon);

        /// <summary>
        /// Returns the matching names for a symCon and return all pairs as values of the return value. If there is no matching, null is returned.
        /// </summary>
        /// <param name="symCon">A full qualified symbolic name.</param>
        /// <returns>A pair list, which contains the address info as first and the connection attributes for it as second.</returns>
        IList<MatchingConf> GetMatchingConf(string symCon);

        /// <summary>
        /// Returns a localized version of a SymCon, this means it replaces known configuration names (closed eyes..) and room types (behind..) by the localized version.
        /// </summary>
        /// <param name="symCon">A full qualified symbolic name.</param>
        /// <returns>The SymCon a localized one.</returns>
        string GetLocalizedSymCon(string symCon);

        /// <summary>
        /// Parses the group address of an address information symbolic name.
        /// </summary>
        /// <param name="groupAdress">An address information.</param>
        /// <param name="mainGroup">The main group.</param>
        /// <param name="middleGroup">The middle group, if a value is missing it is -1.</param>
        /// <param name="subGroup">The sub group, if a value is missing it is -1.</param>
        /// <returns>True, if this group address belongs to this symbolic name scheme. Otherwise false.</returns>
        bool ParseAdressInfo(string groupAdress, out int mainGroup, out int middleGroup, out int subGroup);
        
        /// <summary>
        /// Parses a SymCon string into control, configuration and room type.
        /// </summary>
        /// <param name="symCon">A full qualified symbolic name. You must include the schema part into the symbol string.</param>
        /// <param name="control">The control.</param>
        /// <param name="configuration">The configuration.</param>
        /// <param name="index">The index is the user defined value designating the concrete device address in use.</param>
        /// <param name="room">The room type.</param>
        /// <returns>True, if this symbolic name belongs to this scheme.</returns>
        bool ParseSymCon(string symCon, out string control, out string configuration, out int index, out string room);

        /// <summary>
        /// Returns the categorie name by it's main group or null, if this is not the case.
        /// </summary>
        /// <param name="mainGroup">The main group.</param>
        /// <returns>The categorie name for this group.</returns>
        string GetCategorieNameByMainGroup(int mainGroup);

        /// <summary>
        /// Returns the localized categorie name by it's main group or null, if this is not the case.
        /// </summary>
        /// <param name="mainGroup">The main group.</param>
        /// <returns>The localized categorie name for this group.</returns>
        string GetLocalizedCategorieNameByMainGroup(int mainGroup);

        /// <summary>
        /// Returns the function name or null, if this is not the case.
        /// </summary>
        /// <param name="mainGroup">The main group.</param>
        /// <param name="middleGroup">The middle group.</param>
        /// <returns>The function name for this group.</returns>
        string GetFunctionNameByMiddleGroup(int mainGroup, int middleGroup);

        /// <summary>
        /// Returns the localized function name or null, if this is not the case.
        /// </summary>
        /// <param name="mainGroup">The main group.</param>
        /// <param name="middleGroup">The middle group.</param>
        /// <returns>The function name for this group.</returns>
        string GetLocalizedFunctionNameByMiddleGroup(int mainGroup, int middleGroup);



    }
}
