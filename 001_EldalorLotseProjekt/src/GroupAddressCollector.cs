/*
 * Gathers group-address entries from four kinds of document elements: controls, CS chart
 * configurations, store scenes and weather values. For each element it looks up its connection
 * names in the default SymCon schema and stores one AddressEntry per distinct address-info string.
 * BuildCsvRows also records one category per main group and one detail row per middle group, then
 * flattens them into a header-led, nested row array. GetAddressEntries gathers only the entries.
 * Both write into the same m_addressInfos, which nothing here clears, so repeated or mixed calls
 * on one instance merge further elements into entries already present.
 */
using System;
using System.Collections.Generic;
using BelviVel;
using EldalorLotseProjekt.App_Code.EtsExport.Model;

/// <summary>
/// Helper class for identifying 
/// related LOTSE elements.
/// </summary>
internal sealed class GroupAddressCollector
{
    private List<EldalorDocControl> m_LotseControls;
    private EldalorDocCsChartsConfigurations m_CsChartsConfigurations;
    private EldalorDocStoreScenes m_StoreScenes;        
    private EldalorDocWeatherValues m_WeatherValues;
   
    /// <summary>
    /// Starts with an empty, non-null control list, so the early return below never fires and only
    /// the other three sources contribute until SetControls is called.
    /// </summary>
    public GroupAddressCollector( EldalorDocCsChartsConfigurations csChartsConfigurations,
                      EldalorDocStoreScenes storeScenes,
                      EldalorDocWeatherValues weatherValues )
        : this( new List<EldalorDocControl>(), 
                csChartsConfigurations, 
                storeScenes,
                weatherValues )
    {
    }

    internal GroupAddressCollector( List<EldalorDocControl> lotseControls,
                        EldalorDocCsChartsConfigurations csChartsConfigurations,
                        EldalorDocStoreScenes storeScenes,
                        EldalorDocWeatherValues weatherValues )
    {
        // Only when all four are null is nothing stored; if any one is non-null, all four are
        // stored as given, nulls included.
        if( lotseControls == null 
            && csChartsConfigurations == null 
            && storeScenes == null
            && weatherValues == null )
        {
            return;
        }

        //Init interne Datenstruktur
        SetControls( lotseControls );
        SetChartsConfigurations( csChartsConfigurations );
        SetStoreScenes( storeScenes );
        SetWeatherValues( weatherValues );
    }

    /// <summary>
    /// Keyed by Category.FormatNumberField; SortedDictionary keeps keys in string order, which sets
    /// the order of categories in the output.
    /// </summary>
    private SortedDictionary<string, Category> m_hauptgruppen = new SortedDictionary<string, Category>();
    /// <summary>
    /// Keyed by DetailRow.FormatRow, in string order, which sets the order of detail rows within
    /// each category.
    /// </summary>
    private SortedDictionary<string, DetailRow> m_mittelgruppen = new SortedDictionary<string, DetailRow>();
    /// <summary>
    /// Keyed by the raw AddressInfo string, so entries within a middle group come out in text
    /// order, not numeric order.
    /// </summary>
    private SortedDictionary<string, AddressEntry> m_addressInfos = new SortedDictionary<string, AddressEntry>();        

    internal List<EldalorDocControl> GetControls()
    {
        return m_LotseControls;
    }

    internal void SetControls( List<EldalorDocControl> value )
    {
        m_LotseControls = value;
    }

    internal EldalorDocCsChartsConfigurations GetChartsConfigurations()
    {
        return m_CsChartsConfigurations;
    }

    internal void SetChartsConfigurations( EldalorDocCsChartsConfigurations value )
    {
        m_CsChartsConfigurations = value;
    }

    internal EldalorDocStoreScenes GetStoreScenes()
    {
        return m_StoreScenes;
    }

    internal void SetStoreScenes( EldalorDocStoreScenes value )
    {
        m_StoreScenes = value;
    }

    internal EldalorDocWeatherValues GetWeatherValues()
    {
        return m_WeatherValues;
    }

    internal void SetWeatherValues( EldalorDocWeatherValues value )
    {
        m_WeatherValues = value;
    }

    /// <summary>
    /// Gets a list of unique CsvRows containing Hgs.
    /// </summary>
    /// <returns>A list of unique CsvRows containing Hgs.</returns>
    internal CsvRow[] BuildCsvRows()
    {
        // liefert eine Liste von Eintraegen, die dann spaeter eingeschrieben werden            

        Mivezo.Lotse.SymConSchemas.ISymConSchema symConSchema = ApplicationHost.GetDefaultSchema();
        // Without a default schema nothing is collected, and the result holds the header plus
        // whatever earlier calls stored.
        if( null != symConSchema )
        {
            bool isCsChart;
            List<Mivezo.Lotse.SymConSchemas.MatchingConf> matchingConfigurations;

            foreach( EldalorDocControl control in GetControls() )
            {
                isCsChart = control is EldalorDocCsChart;
                // A fresh list per control gathers the configurations of all its connections,
                // which are then handled in one call.
                matchingConfigurations = new List<Mivezo.Lotse.SymConSchemas.MatchingConf>();
                
                //Bei CS-Charts werden nur die Verbindungen betrachtet, die auf der rechten Seite "Benutzte Verbindungen" zugewiesen sind.
                foreach( EldalorDocConnection eldalorDocConnection in control.GetEldalorDocConnections() )
                {
                    // Non-chart controls use every connection; a CS chart uses only the
                    // connections its chart configurations mark as used.
                    if( false == isCsChart
                        || IfConnectionNodeHasCheckboxSet( eldalorDocConnection.Name ) )
                    {
                        matchingConfigurations.AddRange( symConSchema.GetMatchingConf( eldalorDocConnection.Name ) );
                    }
                }

                HandleMatchingConfigurations( symConSchema, control, matchingConfigurations );
            }

            foreach( EldalorDocCsChartConfiguration csChartConfiguration in GetChartsConfigurations() )
            {
                // Unconnected chart configurations add nothing; a connected one contributes the
                // configurations of its single Connection.
                if( false == csChartConfiguration.IsConnected ) continue;                    

                IList<Mivezo.Lotse.SymConSchemas.MatchingConf> chartMatchingConfigurations 
                    = symConSchema.GetMatchingConf( csChartConfiguration.Connection );

                HandleMatchingConfigurations( symConSchema, csChartConfiguration, chartMatchingConfigurations );
            }

            foreach( EldalorDocStoreScene storeScene in GetStoreScenes() )
            {
                string connectionString 
                    = EldalorDocStoreScene._GetSymConForStoreSceneActivation( storeScene.ConnectionName );
                // The scene's connection name is first mapped to an activation connection; scenes
                // with no mapping are skipped.
                if( connectionString == null ) continue;                    

                IList<Mivezo.Lotse.SymConSchemas.MatchingConf> sceneMatchingConfigurations 
                    = symConSchema.GetMatchingConf( connectionString );                    
                HandleMatchingConfigurations( symConSchema, storeScene, sceneMatchingConfigurations );
            }

            // Every child must implement IEldalorDocWeatherValue, or the cast throws
            // InvalidCastException.
            foreach( EldalorDocBase weatherValue in GetWeatherValues().Children )
            {
                IEldalorDocWeatherValue identifiableWeatherValue 
                    = (IEldalorDocWeatherValue) weatherValue;

                // Placeholders and weather values without a connection name add nothing.
                if( identifiableWeatherValue.IsPlaceHolder() ) continue;

                string connectionName = identifiableWeatherValue.ConnectionName;
                if( string.IsNullOrEmpty( connectionName ) ) continue;

                IList<Mivezo.Lotse.SymConSchemas.MatchingConf> weatherMatchingConfigurations
                    = symConSchema.GetMatchingConf( connectionName );

                // A weather value that is not a EldalorDocControlBase is passed on as null.
                HandleMatchingConfigurations( symConSchema, identifiableWeatherValue as EldalorDocControlBase, weatherMatchingConfigurations );
            }
        }

        // Rows are rebuilt from everything stored so far, including entries from earlier calls on
        // this instance.
        CsvRow[] ret = GetRowsAsArray( m_addressInfos, m_hauptgruppen, m_mittelgruppen );

        return ret;
    }

    private void HandleMatchingConfigurations(  Mivezo.Lotse.SymConSchemas.ISymConSchema symConSchema, 
                                                EldalorDocBase eldalorDocControlBase,
                                                IList<Mivezo.Lotse.SymConSchemas.MatchingConf> matchingConfigurations )
    {            
        AddressEntry addressInfo;
        DetailRow mittelgruppe;
        Category hauptgruppe;

        foreach( Mivezo.Lotse.SymConSchemas.MatchingConf matchingConfiguration in matchingConfigurations )
        {
            // Configurations without an address-info string cannot be keyed and are skipped.
            if( null == matchingConfiguration.AddressInfo )
            {
                continue;
            }

            // The entry is built even when its key already exists; in that case it is discarded
            // and the stored entry is updated instead.
            addressInfo = GetCsvAdresseInfo( symConSchema, eldalorDocControlBase, matchingConfiguration );
            
            // The first element to reach an address owns the stored entry; each later element is
            // added to it and passes on its own localized attribute name.
            if( m_addressInfos.ContainsKey( matchingConfiguration.AddressInfo ) )                
            {
                //Falls der Key AddressInfo bereits vorhanden ist, wird trotzdem versucht die
                //Attribute anzureichern
                m_addressInfos[matchingConfiguration.AddressInfo].AddEldalorDocControl( eldalorDocControlBase );
                m_addressInfos[matchingConfiguration.AddressInfo].SetLocalizedInitialValue( GetLocalizedAttributeNameFromEldalor( symConSchema, eldalorDocControlBase, matchingConfiguration ) );                    
            }
            else
            {
                m_addressInfos.Add( matchingConfiguration.AddressInfo, addressInfo );

                // Categories and detail rows are created only for newly added addresses. The
                // lookup key is composed here, but the stored key comes from FormatNumberField.
                // The two must give the same string, or a second address in the same main group
                // makes Add throw ArgumentException.
                if( !m_hauptgruppen.ContainsKey( CsvRow.PadNumber( addressInfo.GetGroupAddress() ) + StringTable.Get( -731832142 ) ) )
                {
                    hauptgruppe = GetCsvHauptgruppe( symConSchema, addressInfo );
                    m_hauptgruppen.Add( hauptgruppe.FormatNumberField(), hauptgruppe );
                }

                // As with categories, this composed key must equal what FormatRow returns for the
                // same main and middle group, or Add throws on the second address in that middle
                // group.
                if( !m_mittelgruppen.ContainsKey( CsvRow.PadNumber( addressInfo.GetGroupAddress() ) + StringTable.Get( -731832241 ) + addressInfo.GetMiddleGroupAddress() + StringTable.Get( -731832249 ) ) )
                {
                    mittelgruppe = GetCsvMittelgruppe( symConSchema, addressInfo );
                    m_mittelgruppen.Add( mittelgruppe.FormatRow(), mittelgruppe );
                }
            }
        }
    }

    private DetailRow GetCsvMittelgruppe( Mivezo.Lotse.SymConSchemas.ISymConSchema symConSchema, AddressEntry addressInfo )
    {
        // The description is the schema's localized function name for this main and middle group
        // pair.
        string beschreibung = symConSchema.GetLocalizedFunctionNameByMiddleGroup( addressInfo.GetGroupAddress(), addressInfo.GetMiddleGroupAddress() );
        DetailRow ret = new DetailRow( beschreibung, addressInfo.GetGroupAddress(), addressInfo.GetMiddleGroupAddress() );
        return ret;
    }

    private Category GetCsvHauptgruppe( Mivezo.Lotse.SymConSchemas.ISymConSchema symConSchema, AddressEntry addressInfo )
    {
        // The description is the schema's localized category name for the main group alone.
        string beschreibung = symConSchema.GetLocalizedCategorieNameByMainGroup( addressInfo.GetGroupAddress() );
        Category ret = new Category( beschreibung, addressInfo.GetGroupAddress() );
        return ret;
    }

    private CsvRow[] GetRowsAsArray( SortedDictionary<string, AddressEntry> gaAddresses, SortedDictionary<string, Category> kategorien, SortedDictionary<string, DetailRow> funktionen )
    {
        // Sized for one header plus every category, detail row and address entry. Entries whose
        // main and middle group match no stored category and detail row (such as those that
        // GetAddressEntries added) get no slot; the array is cut to the rows placed.
        CsvRow[] ret = new CsvRow[gaAddresses.Count + kategorien.Count + funktionen.Count + 1];

        ret[0] = new HeaderRow();

        int index = 1;

        // Example: category 1, detail rows 1/2 and 1/3, entries 1/2/5, 1/3/0 and 2/0/1. The result
        // is header, 1, 1/2, 1/2/5, 1/3, 1/3/0. Entry 2/0/1 has no category, so 6 of the 7 slots
        // are used. Each category scans every detail row, and each match scans every entry.
        foreach( Category kategorie in kategorien.Values )
        {
            ret[index] = kategorie;
            index++;
            foreach( DetailRow funktion in funktionen.Values )
            {
                if( kategorie.GetGroupAddress() == funktion.GetGroupAddress() )
                {
                    ret[index] = funktion;
                    index++;
                    foreach( AddressEntry ga in gaAddresses.Values )
                    {
                        if( kategorie.GetGroupAddress() == ga.GetGroupAddress() && funktion.GetMiddleGroupAddress() == ga.GetMiddleGroupAddress() )
                        {
                            ret[index] = ga;
                            index++;
                        }
                    } // foreach ga
                }
            } // foreach funktion
        } // foreach kategorie

        Array.Resize( ref ret, index );
        return ret;
    }

    private static AddressEntry GetCsvAdresseInfo( Mivezo.Lotse.SymConSchemas.ISymConSchema symConSchema, 
                                                   EldalorDocBase eldalorDocControlBase,
                                                   Mivezo.Lotse.SymConSchemas.MatchingConf matchingConfiguration )
    {
        // Built with an empty first argument and the address-info string. It starts with this one
        // element and its localized attribute name.
        AddressEntry ret = new AddressEntry( string.Empty, matchingConfiguration.AddressInfo );
        ret.AddEldalorDocControl( eldalorDocControlBase );
        ret.SetLocalizedInitialValue( GetLocalizedAttributeNameFromEldalor( symConSchema, eldalorDocControlBase, matchingConfiguration ) );  

        int gruppenadresse, mittelgruppe, zielgruppe;
        // The three parsed parts become the entry's main, middle and sub group.
        symConSchema.ParseAdressInfo( matchingConfiguration.AddressInfo, out gruppenadresse, out mittelgruppe, out zielgruppe );
        ret.SetGroupAddress( gruppenadresse );
        ret.SetMiddleGroupAddress( mittelgruppe );
        ret.SetSubGroupAddress( zielgruppe );
        return ret;
    }

    /// <summary>
    /// Returns true if connection is marked in right "benutzte Verbindungen".
    /// </summary>
    /// <param name="connectionName">Connection to check.</param>
    /// <returns>True if connection is marked in right "benutzte Verbindungen".</returns>
    /// <remarks>
    /// Necessary for csCharts only.
    /// </remarks>
    private bool IfConnectionNodeHasCheckboxSet( string connectionName )
    {
        // All CS charts are checked against the same chart configuration collection, not against a
        // per-chart setting.
        return GetChartsConfigurations().IsConnectionUsed( connectionName );
    }

    internal SortedDictionary<string, AddressEntry>.ValueCollection GetAddressEntries()
    {
        // liefert eine Liste von Eintraegen, die dann spaeter eingeschrieben werden

        Mivezo.Lotse.SymConSchemas.ISymConSchema symConSchema = ApplicationHost.GetDefaultSchema();
        // Walks the same four sources with the same filters as BuildCsvRows, but handles each
        // connection's configurations at once and builds no categories or detail rows.
        if( null != symConSchema )
        {
            bool isCsChart;
            IList<Mivezo.Lotse.SymConSchemas.MatchingConf> matchingConfigurations;
            foreach( EldalorDocControl control in GetControls() )
            {
                isCsChart = control is EldalorDocCsChart;
                    
                foreach( EldalorDocConnection eldalorDocConnection in control.GetEldalorDocConnections() )
                {
                    if( false == isCsChart
                        || IfConnectionNodeHasCheckboxSet( eldalorDocConnection.Name ) )
                    {
                        matchingConfigurations = symConSchema.GetMatchingConf( eldalorDocConnection.Name );
                        HandleMatchingConfigurationsKnx( symConSchema, matchingConfigurations, control );                         
                    }
                }
            }

            foreach( EldalorDocCsChartConfiguration csChartConfiguration in GetChartsConfigurations() )
            {
                if( false == csChartConfiguration.IsConnected ) continue;

                IList<Mivezo.Lotse.SymConSchemas.MatchingConf> chartMatchingConfigurations
                    = symConSchema.GetMatchingConf( csChartConfiguration.Connection );

                HandleMatchingConfigurationsKnx( symConSchema, chartMatchingConfigurations, csChartConfiguration );                                              
            }

            foreach( EldalorDocStoreScene storeScene in GetStoreScenes() )
            {
                string connectionString
                    = EldalorDocStoreScene._GetSymConForStoreSceneActivation( storeScene.ConnectionName );

                if( connectionString == null ) continue;

                IList<Mivezo.Lotse.SymConSchemas.MatchingConf> sceneMatchingConfigurations
                    = symConSchema.GetMatchingConf( connectionString );

                HandleMatchingConfigurationsKnx( symConSchema, sceneMatchingConfigurations, storeScene );                                         
            }

            foreach( EldalorDocBase weatherValue in GetWeatherValues().Children )
            {
                IEldalorDocWeatherValue identifiableWeatherValue
                    = (IEldalorDocWeatherValue) weatherValue;

                if( identifiableWeatherValue.IsPlaceHolder() ) continue;

                string connectionName = identifiableWeatherValue.ConnectionName;
                if( string.IsNullOrEmpty( connectionName ) ) continue;

                IList<Mivezo.Lotse.SymConSchemas.MatchingConf> weatherMatchingConfigurations
                    = symConSchema.GetMatchingConf( connectionName );

                HandleMatchingConfigurationsKnx( symConSchema, weatherMatchingConfigurations, identifiableWeatherValue as EldalorDocControlBase );                                        
            }
        }

        // The ValueCollection is a live view of the dictionary, so entries added by later calls on
        // this instance appear in it too.
        return m_addressInfos.Values;
    }

    private void HandleMatchingConfigurationsKnx( Mivezo.Lotse.SymConSchemas.ISymConSchema symConSchema, IList<Mivezo.Lotse.SymConSchemas.MatchingConf> matchingConfigurations, EldalorDocBase eldalorDocControlBase )
    {            
        AddressEntry addressInfo;
        
        foreach( Mivezo.Lotse.SymConSchemas.MatchingConf matchingConfiguration in matchingConfigurations )
        {
            if( null == matchingConfiguration.AddressInfo )
            {
                continue;
            }

            addressInfo = GetCsvAdresseInfo( symConSchema, eldalorDocControlBase, matchingConfiguration );

            // Merges into existing entries just as HandleMatchingConfigurations does. Because the
            // key then exists, a later BuildCsvRows will not create a category or detail row for
            // it.
            if( m_addressInfos.ContainsKey( matchingConfiguration.AddressInfo ) )
            {
                //Falls der Key AddressInfo bereits vorhanden ist, wird trotzdem versucht die
                //Attribute anzureichern
                m_addressInfos[matchingConfiguration.AddressInfo].AddEldalorDocControl( eldalorDocControlBase );
                m_addressInfos[matchingConfiguration.AddressInfo].SetLocalizedInitialValue( GetLocalizedAttributeNameFromEldalor( symConSchema, eldalorDocControlBase, matchingConfiguration ) );
            }
            else
            {
                m_addressInfos.Add( matchingConfiguration.AddressInfo, addressInfo );
            }
        }
    }

    /// <summary>
    /// Eldalor controls can contain local attributes, i. e. values which setValue requests will send.
    /// </summary>
    /// <param name="matchingConfiguration">The configuration to check if there are local attributes.</param>
    /// <returns>Local attribute name, empty string if none.</returns>
    private static string GetLocalizedAttributeNameFromEldalor( Mivezo.Lotse.SymConSchemas.ISymConSchema symConSchema, EldalorDocBase element, Mivezo.Lotse.SymConSchemas.MatchingConf matchingConfiguration )
    {            
        string ret = string.Empty;
        // Only colour and tunable-white controls yield a name. Any other element, or null (for
        // which 'is' is false), yields the empty string.
        if( element is EldalorDocColourControl || element is EldalorDocTunableWhiteControl )
        {
            if( false == string.IsNullOrEmpty( matchingConfiguration.LocalizedAttributeName ) )
            {
                ret = matchingConfiguration.LocalizedAttributeName;
            }
        }
        return ret;
    }

}
