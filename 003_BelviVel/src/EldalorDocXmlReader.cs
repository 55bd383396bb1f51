/*
 * Reads one project XML file into an EldalorDocProject object tree in a single forward pass, using
 * one XmlReader kept in a field. ReadDocument opens the reader and passes control to ReadProject,
 * which hands each section to its own reader method. Each reader method calls Read() in a loop
 * until it meets its own end tag and then returns, so the reader position is state that every
 * method shares and advances. Building data goes down through Buildings, Building, Levels, Level,
 * Rooms, Room, Functions, Function, Controls and control elements, and each step creates a child
 * on its parent before reading deeper. Control attributes are gathered into a dictionary and
 * passed to a reader chosen by the control's runtime type, and any exception is caught in
 * ReadDocument, stored in ReadException, and turns the result into null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using log4net;
using System.Globalization;

namespace BelviVel
{
    /// <summary>
    /// Gets m_filePath, m_xmlReaderSettings, m_docProject, m_xmlReader, ReadException and ShowXml
    /// from EldalorDocXmlReaderBase, which receives both paths from the constructor. An instance
    /// holds one project and one reader position, so ReadDocument is meant to be called once per
    /// instance.
    /// </summary>
    public class EldalorDocXmlReader : EldalorDocXmlReaderBase
    {
        /// <summary>
        /// Logs an Info message when reading is skipped, an Error when reading fails, and a Warn
        /// when a control type has no attribute reader.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(EldalorDocXmlReader));
        /// <summary>
        /// The key is the exact runtime type returned by GetType, so a subclass of a registered
        /// control type finds no entry and gets only the base Name/Font attributes plus a warning.
        /// </summary>
        private IDictionary<System.Type, ReadControlAttributesDelegate> m_ControlTypeToReadFctMap = new Dictionary<Type, ReadControlAttributesDelegate>();

        /// <summary>
        /// Builds the empty project that reading fills in. The base-class constructor calls this
        /// virtual method, so a derived override runs before the derived class's own constructor
        /// body has run.
        /// </summary>
        public virtual EldalorDocProject GenerateProject()
        {
            EldalorDocProject  project = new EldalorDocProject(string.Empty);
            
            return project;
        }
       

        /// <summary>
        /// The base class gets the schema and file paths first, then the project is created and the
        /// reader map is filled. No XML is read until ReadDocument is called.
        /// </summary>
        public EldalorDocXmlReader(string xsdSchemaPath,string filePath):base(xsdSchemaPath, filePath)
        {
            m_docProject = this.GenerateProject();
            FillControlTypeToReadFctMap();
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so registering the same control type twice
        /// makes the constructor throw.
        /// </summary>
        private void FillControlTypeToReadFctMap()
        {
            m_ControlTypeToReadFctMap.Add(typeof(EldalorDocSwitch), ReadSwitchAttributes);
            m_ControlTypeToReadFctMap.Add(typeof(EldalorDocControlMode), ReadControlModeAttributes);
            m_ControlTypeToReadFctMap.Add(typeof(EldalorDocDimmer), ReadDimmerAttributes);
            m_ControlTypeToReadFctMap.Add(typeof(EldalorDocSlatBlind), ReadSlatBlindAttributes);
            m_ControlTypeToReadFctMap.Add(typeof(EldalorDocBasicRefValue), ReadBasicRefValueAttributes);
            m_ControlTypeToReadFctMap.Add(typeof(EldalorDocMultiReadOnly), ReadMultiReadOnlyAttributes);
            // The analog knob has no method of its own; this lambda casts the control and reuses
            // the shared MinValue/MaxValue reader.
            m_ControlTypeToReadFctMap.Add(typeof(EldalorDocAnalogKnob), (control, attributes) => ReadMinMaxAttributes((EldalorDocAnalogKnob)control, attributes));
            m_ControlTypeToReadFctMap.Add(typeof(EldalorDocBlindControl), ReadBlindControlAttributes);
            m_ControlTypeToReadFctMap.Add(typeof(EldalorDocBasicRefValueOffset), ReadBasicRefValueOffsetAttributes);
            m_ControlTypeToReadFctMap.Add(typeof(EldalorDocColourControl), ReadColourControlAttributes);
			m_ControlTypeToReadFctMap.Add(typeof(EldalorDocTunableWhiteControl), ReadTunableWhiteControlAttributes);
            m_ControlTypeToReadFctMap.Add(typeof(EldalorDocDimmerKnob), ReadDimmerKnobAttributes);
            m_ControlTypeToReadFctMap.Add(typeof(EldalorDocWeatherAnalogValue), ReadWeatherAnalogValueAttributes);
            m_ControlTypeToReadFctMap.Add(typeof(EldalorDocWeatherBinaryValue), ReadWeatherBinaryValueAttributes);
            m_ControlTypeToReadFctMap.Add(typeof(EldalorDocWeatherPlaceholder), ReadWeatherPlaceholderAttributes);
        }

        /// <summary>
        /// Returns the filled project on success and null if an exception is thrown while reading.
        /// If ReadException is already set, it returns m_docProject untouched without opening the
        /// file.
        /// </summary>
        public EldalorDocProject ReadDocument()
        {
            // A ReadException that is already stored stops the read before the file is opened; per
            // the log text, it comes from schema creation in the base class.
            if (ReadException != null)
            {
                log.Info("Could not load document because xml-schema could not be created.");
                return m_docProject;
            }
            try
            {
                // The using block disposes the reader when it is left, by return or by exception,
                // but m_xmlReader still references the disposed instance afterwards.
                using (m_xmlReader = XmlReader.Create(m_filePath, m_xmlReaderSettings))
                {                   
                    // At this level only the Project start tag matters; all content inside Project
                    // is consumed by ReadProject before control comes back here.
                    while (m_xmlReader.Read())
                    {
                        // ShowXml is called after each Read throughout this class; it is defined
                        // in the base class.
                        ShowXml();
                        switch (m_xmlReader.NodeType)
                        {
                            case XmlNodeType.Element:
                                // The break on this line ends the case; it is not part of the if.
                                if (m_xmlReader.Name == "Project") ReadProject(); break;
                        }
                        // ReadProject normally returns with the reader on the Project end tag, so
                        // this check ends the loop at once; any trailing nodes after the root are
                        // never read.
                        if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "Project") break;
                    }
                        // The normal success path returns the project from inside the using block.
                        return m_docProject;                    
                }
              

            }
            catch (Exception ex)
            {
                // The exception is kept on the instance so callers can tell why null was returned.
                ReadException = ex;
                // If XmlReader.Create itself threw, there may be no current reader, so the file
                // path is logged instead of the name of the node where reading stopped.
                if (m_xmlReader != null)
                    log.Error("Error reading " + m_xmlReader.LocalName, ex);
                else
                    log.Error("Error reading " + m_filePath, ex);
                // Any partially filled project is discarded, and null becomes the failure result.
                m_docProject = null;
            }
            // Reached after the catch block, so it returns null at this point.
            return m_docProject;
        }

        #region Read Project-Level
        /// <summary>
        /// The ProjectInfo element is parsed by SettingProjectInfo, and its result replaces the
        /// project's Info. The method is protected so derived readers can reuse it.
        /// </summary>
        protected void ReadProjectInfo()
        {
                m_docProject.Info = this.SettingProjectInfo();
        }
 
        /// <summary>
        /// Called with the reader on the Project start tag. It reads the root's attributes first,
        /// because they can only be read there, and then sends each known child element to its
        /// section reader.
        /// </summary>
        private void ReadProject()
        {
            // GetAttribute returns null when Id is absent, and IsNullOrEmpty then leaves the GUID
            // unchanged.
            string value = m_xmlReader.GetAttribute("Id");
            if (!string.IsNullOrEmpty(value))
            {
                // Curly braces are removed before parsing. If the text still isn't a valid GUID,
                // the Guid constructor throws FormatException, which aborts the whole read through
                // ReadDocument's catch.
                value = value.Replace("{","");
                value = value.Replace("}", "");
                m_docProject.GUID = new Guid(value);
            }

            // When Version is absent, GetAttribute returns null, which is not equal to
            // string.Empty, so Version becomes null; only an explicit Version="" leaves the
            // earlier value.
            string version = m_xmlReader.GetAttribute("Version");
            if (version != string.Empty)
            {
                m_docProject.Version = version;
            }

            // Each section reader returns with the reader inside or at the end of its section, and
            // this loop's next Read continues from there.
            while (m_xmlReader.Read())
            {
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        // The configuration sections are skipped when they are self-closing. An
                        // element like <TimeSwitchConfigurations/> produces no EndElement, so
                        // their readers would keep reading into the following sections while
                        // looking for one.
                        if (m_xmlReader.Name == "ProjectInfo")
                            this.ReadProjectInfo();
                        else if ((m_xmlReader.Name == "TimeSwitchConfigurations") && (!m_xmlReader.IsEmptyElement))
                            this.ReadTimeSwitchConfigurations();
                        else if ((m_xmlReader.Name == "CsChartsConfigurations") && (!m_xmlReader.IsEmptyElement))
                            this.ReadCsChartsConfigurations();
                        else if ((m_xmlReader.Name == "StoreSceneConfigurations") && (!m_xmlReader.IsEmptyElement))
                            this.ReadStoreSceneConfigurations();
                        else if (m_xmlReader.Name == "ProjectSettings")
                            this.ReadProjectSettings();
                        else if (m_xmlReader.Name == "SheetConfiguration")
                            this.ReadSheetConfiguration();                                                
                        else if (m_xmlReader.Name == "TimeSwitchControls")
                            this.ReadTimeSwitches(m_docProject.TimeSwitches);
                        else if (m_xmlReader.Name == "CsChartControls")
                            this.ReadCsCharts(m_docProject.Charts);
                        else if (m_xmlReader.Name == "StoreSceneControls")
                            this.ReadStoreScenes(m_docProject.StoreScenes);
                        else if (m_xmlReader.Name == "WeatherValues")
                            this.ReadWeatherValues(m_docProject.WeatherValues);
                        else if (m_xmlReader.Name == "Buildings")
                            ReadBuildings();
                        // Unknown element names fall through here, and their children are walked
                        // and ignored by this loop.
                        break;
                    // The loop ends on a Project end tag or on a Buildings end tag that is reached
                    // here; the outer loop in ReadDocument then stops on the Project end.
                    case XmlNodeType.EndElement: if ((m_xmlReader.Name == "Buildings") || (m_xmlReader.Name == "Project")) return; break;
                }
            }
        }

        /// <summary>
        /// Does not create configurations. Each CsChartConfiguration element fills the existing
        /// configuration that has the same Number and marks it active; elements with bad attributes
        /// or an unknown number change nothing.
        /// </summary>
        private void ReadCsChartsConfigurations()
        {
            EldalorDocCsChartsConfigurations csChartsConfigurations = m_docProject.CsChartsConfigurations;
            EldalorDocCsChartConfiguration configuration = null;
            while (m_xmlReader.Read())
            {
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        switch (m_xmlReader.Name)
                        {
                            case "CsChartConfiguration":
                                int number = 0;
                                string name = string.Empty;
                                string connection = string.Empty;
                                // Example: Number="3" Name="A" Connection="B" returns true and
                                // fills configuration 3. If Connection is missing, the method
                                // returns false and configuration 3 stays as it was.
                                if (this.ReadCsChartConfigurationAttributes(out number, out name, out connection))
                                {
                                    configuration = csChartsConfigurations.GetConfigurationByNumber(number);
                                    // GetConfigurationByNumber returns null for a number it
                                    // doesn't hold, and that element is then skipped.
                                    if(configuration != null)
                                    {
                                        configuration.Number = number;
                                        configuration.Name = name;
                                        configuration.Connection = connection;
                                        configuration.IsActive = true;
                                    }
                                }
                                break;
                        }
                        break;
                }
                // ShowXml is called a second time for the same node here, once before and once
                // after the switch.
                ShowXml();
                // The end tag is checked after the switch so that this loop's own
                // CsChartsConfigurations end tag ends it.
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "CsChartsConfigurations") return;
            }
        }

        /// <summary>
        /// Walks all attributes of the current element. The reader is left on an attribute, and the
        /// caller's next Read then moves on to the node after the element. A missing Number leaves
        /// number at 0 while success stays true.
        /// </summary>
        private bool ReadCsChartConfigurationAttributes(out int number, out string name, out string connection)
        {
            bool success = true;
            number = 0;
            name = string.Empty;
            connection = string.Empty;
            if (m_xmlReader.MoveToFirstAttribute())
            {
                do
                {
                    string attrName = m_xmlReader.Name;
                    string attrValue = m_xmlReader.Value;

                    switch (attrName)
                    {
                        case "Name":
                            name = attrValue;
                            break;
                        case "Number":
                            // A non-numeric value such as "x" makes TryParse fail, which sets
                            // number to 0 and success to false. Once success is false, the &&
                            // skips any further TryParse.
                            success = success && int.TryParse(attrValue, out number);
                            break;
                        case "Connection":
                            connection = attrValue;
                            break;
                    }
                }
                while (m_xmlReader.MoveToNextAttribute());
            }
            // Name and Connection are both required: Name="A" with no Connection attribute gives
            // false even when Number parsed.
            success = success && ((!string.IsNullOrEmpty(name)) && (!string.IsNullOrEmpty(connection)));
            return success;
        }

        /// <summary>
        /// Unlike the chart configurations, each StoreSceneConfiguration element adds a new child.
        /// A Channels element that follows is applied to the most recently created configuration.
        /// </summary>
        private void ReadStoreSceneConfigurations()
        {
            EldalorDocStoreSceneConfigurations storeSceneConfigurations = m_docProject.StoreSceneConfigurations;
            EldalorDocStoreSceneConfiguration configuration = null;
            while (m_xmlReader.Read())
            {
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        switch (m_xmlReader.Name)
                        {
                            case "StoreSceneConfiguration":
                                // A child is created with an empty name and then named from the
                                // attributes. If CreateChild returns another type, `as` gives
                                // null, and both the attribute reader and the Channels branch skip
                                // it.
                                configuration = storeSceneConfigurations.CreateChild(string.Empty) as EldalorDocStoreSceneConfiguration;
                                this.ReadConfigurationAttribute(configuration);
                                break;
                            case "Channels":
                                // An empty <Channels/> is skipped, because ReadChannels only stops
                                // at a Channels end tag.
                                if(configuration != null && !m_xmlReader.IsEmptyElement)
                                this.ReadChannels(configuration);
                                break;
                        }
                        break;
                }
                ShowXml();
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "StoreSceneConfigurations") return;
            }
        }

        /// <summary>
        /// Works the same as the store-scene reader, on the time-switch configurations, and shares
        /// ReadConfigurationAttribute and ReadChannels with it.
        /// </summary>
        private void ReadTimeSwitchConfigurations()
        {
            EldalorDocTimeSwitchConfigurations timeSwitchConfigurations = m_docProject.TimeSwitchConfigurations;
            EldalorDocTimeSwitchConfiguration configuration = null;
            while (m_xmlReader.Read())
            {                
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        switch (m_xmlReader.Name)
                        {
                            case "TimeSwitchConfiguration":                             
                                // Each element gets a new child, so two TimeSwitchConfiguration
                                // elements give two configurations even if they have the same
                                // Name.
                                configuration = timeSwitchConfigurations.CreateChild(string.Empty) as EldalorDocTimeSwitchConfiguration;
                                this.ReadConfigurationAttribute(configuration);
                                break;
                            case "Channels":
                                if(configuration != null && !m_xmlReader.IsEmptyElement)
                                this.ReadChannels(configuration);
                                break;
                        }
                        break;
                }
                ShowXml();
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "TimeSwitchConfigurations") return;
            }
        }

        /// <summary>
        /// Channel elements look up existing channels by number. A Connection element sets the
        /// connection name of the channel read most recently, so the order in the file decides
        /// which channel it belongs to.
        /// </summary>
        private void ReadChannels(EldalorDocGenericConnectionChannelConf configuration)
        {
            EldalorDocChannel channelConf = null;
            while (m_xmlReader.Read())
            {
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "Channel")
                        {
                            channelConf = this.ReadChannel(configuration);
                        }
                        else if (m_xmlReader.Name == "Connection")
                        {
                            // A Connection that comes before any Channel, or after a Channel whose
                            // number wasn't found, is ignored because channelConf is null.
                            if (channelConf != null)
                                this.ReadChannelConnectionName(channelConf);
                        }
                        break;
                }
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "Channels") return;
            }
        }

        /// <summary>
        /// Only the Name attribute is used; other attributes on the Connection element are ignored.
        /// </summary>
        private void ReadChannelConnectionName(EldalorDocChannel channel)
        {
            if (m_xmlReader.MoveToFirstAttribute() && channel != null)
            {
                do
                {
                    string attrName = m_xmlReader.Name;
                    string attrValue = m_xmlReader.Value;

                    switch (attrName)
                    {
                        case "Name":
                            channel.ConnectionName = attrValue;
                            break;                
                    }
                }
                while (m_xmlReader.MoveToNextAttribute());
            }
        }

        /// <summary>
        /// Returns the existing channel with the given Number, or null when the configuration is
        /// null, the element has no attributes, or Number is not an integer or not known to the
        /// configuration. Channels are never created here.
        /// </summary>
        private EldalorDocChannel ReadChannel(EldalorDocGenericConnectionChannelConf configuration)
        {
            EldalorDocChannel channelConf = null;
            // Active defaults to true when the attribute is absent.
            bool active = true;
            if (m_xmlReader.MoveToFirstAttribute() && configuration != null)
            {
                do
                {
                    string attrName = m_xmlReader.Name;
                    string attrValue = m_xmlReader.Value;

                    switch (attrName)
                    {
                        case "Number":
                            int channelNumber = 0;
                            if (int.TryParse(attrValue, out channelNumber))
                            {
                                channelConf = configuration.GetChannelByNumber(channelNumber);
                            }
                            break;
                        case "Active":
                            // XmlConvert.ToBoolean accepts true, false, 1 and 0 and throws
                            // FormatException on anything else, such as "yes", which aborts the
                            // whole read.
                            active = XmlConvert.ToBoolean(attrValue);
                            break;
                    }
                }
                while (m_xmlReader.MoveToNextAttribute());
            }
            // Active is applied after all attributes are read, so Active="false" written before
            // Number still takes effect.
            if(channelConf != null)
            channelConf.Active = active;
            return channelConf;
        }

        /// <summary>
        /// Copies Name and Connection onto the configuration and ignores any other attribute; a
        /// null configuration is left alone.
        /// </summary>
        private void ReadConfigurationAttribute(EldalorDocGenericConnectionChannelConf configuration)
        {
            if (configuration == null) return;
            if (m_xmlReader.MoveToFirstAttribute())
            {
                do
                {
                    string attrName = m_xmlReader.Name;
                    string attrValue = m_xmlReader.Value;

                    switch (attrName)
                    {
                        case "Name":
                            configuration.Name = attrValue;
                            break;
                        case "Connection":
                            configuration.Connection = attrValue;
                            break;
                    }
                }
                while (m_xmlReader.MoveToNextAttribute());
            }
        }
        /// <summary>
        /// Reads the Font attribute and then, unless the element is self-closing, looks for a
        /// PlaceholderSiteText child until the ProjectSettings end tag.
        /// </summary>
        private void ReadProjectSettings()
        {
            // IsEmptyElement is captured before the move to an attribute, because on an attribute
            // node it reports false even for <ProjectSettings/>.
            bool isEmpty = m_xmlReader.IsEmptyElement;            
            if (m_xmlReader.MoveToFirstAttribute())
            {
                do
                {
                    string attrName = m_xmlReader.Name;
                    string attrValue = m_xmlReader.Value;

                    switch (attrName)
                    {
                        case "Font":
                            m_docProject.Settings.Font = attrValue;
                            break;                        
                    }
                }
                while (m_xmlReader.MoveToNextAttribute());
            }    

            // A self-closing ProjectSettings has no end tag to wait for, so the method returns
            // after the attributes.
            if (isEmpty) return;

            while (m_xmlReader.Read())
            {
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "PlaceholderSiteText")
                        {
                            // ReadString consumes the text of the element, and the loop then
                            // carries on from the node after that text.
                            m_docProject.Settings.PlaceholderSiteText = m_xmlReader.ReadString();
                        }
                        break;                   
                }
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "ProjectSettings") return;
            }         
        }
        /// <summary>
        /// A self-closing Building is skipped completely, and because the building object is
        /// created inside ReadBuilding, no building is added for it.
        /// </summary>
        private void ReadBuildings()
        {
            while (m_xmlReader.Read())
            {
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "Building")
                            if (!m_xmlReader.IsEmptyElement) ReadBuilding();
                        break;
                    case XmlNodeType.EndElement:
                        // A Project end tag is an extra stop, in case Buildings has no end tag of
                        // its own.
                        if (m_xmlReader.Name == "Project") return;
                        break;
                }                
                // Leaving the loop with break ends the method with the reader on the Buildings end
                // tag.
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "Buildings") break;
            }
        }
        /// <summary>
        /// Fills the project's sheet configuration from the Header, FunctionConfs, Favourites and
        /// Footer children until the SheetConfiguration end tag.
        /// </summary>
        private void ReadSheetConfiguration()
        {
            EldalorDocSheetConfiguration sheetConfig = m_docProject.SheetConfiguartion;            
            while (m_xmlReader.Read())
            {               
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        // ReadHeader only reads attributes and doesn't move the reader forward, so
                        // any child content of Header is walked by this loop.
                        if (m_xmlReader.Name == "Header")
                            ReadHeader(sheetConfig.Header);
                        else if ((m_xmlReader.Name == "FunctionConfs") && (!m_xmlReader.IsEmptyElement))
                            ReadFunctions(sheetConfig);
                        else if (m_xmlReader.Name == "Favourites")
                            ReadFavourites(sheetConfig);
                        else if (m_xmlReader.Name == "Footer")
                            ReadFooter(sheetConfig.Footer);
                     break;
                }
                ShowXml();
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "SheetConfiguration") break;
            }
            // The same object that was read at the start is stored back, so property setter logic
            // on the project runs once after reading.
            m_docProject.SheetConfiguartion = sheetConfig;
        }	

        /// <summary>
        /// Passes the Controls element of the chart section to the shared ReadControls, which
        /// creates each chart control in the given container; the reader stops at the
        /// CsChartControls end tag.
        /// </summary>
        private void ReadCsCharts(EldalorDocCsCharts eldalorDocCsCharts)
        {
            while (m_xmlReader.Read())
            {
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "Controls")
                            ReadControls(eldalorDocCsCharts);
                        break;                   
                }
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "CsChartControls") return;
            }
        }

        /// <summary>
        /// Works the same as the chart section reader for time-switch controls, ending at the
        /// TimeSwitchControls end tag.
        /// </summary>
        private void ReadTimeSwitches(EldalorDocTimeSwitches eldalorDocTimeSwitches)
        {
            while (m_xmlReader.Read())
            {
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "Controls")
                            ReadControls(eldalorDocTimeSwitches);
                        break;
                }
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "TimeSwitchControls") return;
            }
        }

        /// <summary>
        /// Works the same as the chart section reader for store-scene controls, ending at the
        /// StoreSceneControls end tag.
        /// </summary>
        private void ReadStoreScenes(EldalorDocStoreScenes eldalorDocStoreScenes)
        {
            while (m_xmlReader.Read())
            {
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "Controls")
                            ReadControls(eldalorDocStoreScenes);
                        break;
                }
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "StoreSceneControls") return;
            }
        }

        /// <summary>
        /// Works the same as the chart section reader for weather controls, ending at the
        /// WeatherValues end tag, which ReadControls also returns on.
        /// </summary>
        private void ReadWeatherValues(EldalorDocWeatherValues eldalorDocWeatherValues)
        {
            while (m_xmlReader.Read())
            {
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "Controls")
                            ReadControls(eldalorDocWeatherValues);
                        break;
                }
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "WeatherValues") return;
            }
        }

        /// <summary>
        /// Each of FooterLeft, FooterCenter and FooterRight passes its own element name as the
        /// area, so each quick link records the footer column it came from.
        /// </summary>
        private void ReadFooter(EldalorDocFooter footer)
        {
            if (footer == null) return;
            while (m_xmlReader.Read())
            {               
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if ((m_xmlReader.Name == "FooterLeft") || (m_xmlReader.Name == "FooterCenter") || (m_xmlReader.Name == "FooterRight"))
                            ReadControls(footer, m_xmlReader.Name);
                        break;
                }
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "Footer") return;
            }
        }

        /// <summary>
        /// Looks for the Controls element inside one footer area and hands it to ReadQuickLinks.
        /// </summary>
        private void ReadControls(EldalorDocFooter footer, string area)
        {
            if (footer == null) return;
            while (m_xmlReader.Read())
            {              
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if ((m_xmlReader.Name == "Controls") && (!m_xmlReader.IsEmptyElement))
                            ReadQuickLinks(footer, area);
                        break;
                }
                // ReadQuickLinks returns with the reader on the Controls end tag, and this check
                // then ends the area loop.
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "Controls") break;
                // A self-closing <Controls/> produces no end tag, so the loop returns as soon as
                // it sees one; the Name check also matches Controls nodes of any node type.
                if ((m_xmlReader.Name == "Controls") && (m_xmlReader.IsEmptyElement)) return;
            }
        }

        /// <summary>
        /// Quick links are added to the footer in the order they appear in the file. A
        /// CtrlDisplayStates element is attached to the quick link created most recently.
        /// </summary>
        private void ReadQuickLinks(EldalorDocFooter footer, string area)
        {
            if (footer == null || string.IsNullOrEmpty(area)) return;
            EldalorDocQuickLink quickLink = null;
            while (m_xmlReader.Read())
            {              
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "QuickLink")
                        {
                            // The current element is the QuickLink start tag here, so
                            // CreateQuickLink can still read its attributes.
                            quickLink = this.CreateQuickLink(area);
                            if (quickLink != null)
                            footer.Add(quickLink);
                        }
                        else if ((m_xmlReader.Name == "CtrlDisplayStates") && (!m_xmlReader.IsEmptyElement))
                            this.ReadCtrlDisplayStates(quickLink);
                        break;
                   
                }
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "Controls") return;
            }
        }

      
        /// <summary>
        /// Always returns a new quick link with the given area set. Attributes that are empty or
        /// unknown leave the matching property at its default.
        /// </summary>
        private EldalorDocQuickLink CreateQuickLink(string area)
        {
            EldalorDocQuickLink quickLink = new EldalorDocQuickLink();
            quickLink.Area = area;
            if (m_xmlReader.MoveToFirstAttribute())
            {
                do
                {
                    string attrName = m_xmlReader.Name;
                    string attrValue = m_xmlReader.Value;
                    // An empty attribute such as Name="" is skipped rather than copied, so the
                    // default value is kept.
                    if (attrValue != string.Empty)
                    {
                        switch (attrName)
                        {
                            case "Type": quickLink.Type = attrValue; break;
                            case "FctType": quickLink.Function = attrValue; break;
                            case "Name": quickLink.Name = attrValue; break;
                        }
                    }
                }
                while (m_xmlReader.MoveToNextAttribute());
            }
            return quickLink;
        }

        /// <summary>
        /// Reads header options from attributes only. Empty values are skipped, and a boolean
        /// attribute that is not true, false, 1 or 0 makes XmlConvert throw and aborts the read.
        /// </summary>
        private void ReadHeader(EldalorDocHeader eldalorDocHeader)
        {
            if (eldalorDocHeader == null) return;
            if (m_xmlReader.MoveToFirstAttribute())
            {
                do
                {
                    string attrName = m_xmlReader.Name;
                    string attrValue = m_xmlReader.Value;
                    if(attrValue != string.Empty)
                    {
                        switch (attrName)
                        {
                            case "BackButton": eldalorDocHeader.IsBackButtonSelected = XmlConvert.ToBoolean(attrValue); break;
                            case "BackButtonLabel": eldalorDocHeader.BackButtonLabel = attrValue ; break;
                            case "ShowDate": eldalorDocHeader.IsShowDateSelected = XmlConvert.ToBoolean(attrValue); break;
                            case "ShowTime": eldalorDocHeader.IsShowTimeSelected = XmlConvert.ToBoolean(attrValue); break;
                        }
                    }
                }
                while (m_xmlReader.MoveToNextAttribute());
            }
        }

        /// <summary>
        /// Each FunctionConf element becomes one function page in the sheet's Functions collection.
        /// </summary>
        private void ReadFunctions(EldalorDocSheetConfiguration sheetConfig)
        {
            while (m_xmlReader.Read())
            {               
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "FunctionConf")
                            ReadFunction(sheetConfig.Functions);
                        break;
                }
                // && binds tighter than ||, so this stops on a FunctionConfs end tag or on any
                // node named SheetConfiguration, start or end.
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "FunctionConfs" || m_xmlReader.Name == "SheetConfiguration") break;
                // Any node named Favourites also ends the method.
                if (m_xmlReader.Name == "Favourites") return;
            }
        }
        /// <summary>
        /// Reads the Name attribute, then hands each Controls child to the container reader until
        /// the Favourites end tag. This loop does not call ShowXml.
        /// </summary>
        private void ReadFavourites(EldalorDocSheetConfiguration sheetConfig)
        {
            if (m_xmlReader.MoveToFirstAttribute())
            {
                do
                {
                    string attrName = m_xmlReader.Name;
                    string attrValue = m_xmlReader.Value;

                    // An empty Name value is skipped, which keeps the favourites' earlier name.
                    if (attrValue != string.Empty)
                    {
                        switch (attrName)
                        {
                            case "Name": sheetConfig.Favourites.Name = attrValue; break;                          
                        }
                    }
                }
                while (m_xmlReader.MoveToNextAttribute());
            }

            while (m_xmlReader.Read())
            {
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "Controls")
                            ReadControls(sheetConfig.Favourites);
                        break;
                }
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "Favourites") break;
                // A self-closing <Favourites/> has no end tag, and this check on
                // SheetConfiguration is what stops the loop then.
                if (m_xmlReader.Name == "SheetConfiguration") return;
            }
        }

        /// <summary>
        /// Reads Name and Type before the loop leaves the start tag. GetAttribute gives null for a
        /// missing attribute, so a FunctionConf without Name is created with a null name.
        /// </summary>
        private void ReadFunction(EldalorDocFunctions eldalorDocFunctions)
        {
            string name = m_xmlReader.GetAttribute("Name");
            string type = m_xmlReader.GetAttribute("Type");

            EldalorDocFunction functionPage = eldalorDocFunctions.CreateChild(name) as EldalorDocFunction;
            functionPage.Type = type;

            // Only CtrlDisplayStates children are used; the page ends at the FunctionConf end tag.
            while (m_xmlReader.Read())
            {
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "CtrlDisplayStates")
                        {
                            ReadCtrlDisplayStates(functionPage);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        if (m_xmlReader.Name == "FunctionConf") return;
                        break;
                }
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "FunctionConf") return;
            }            
        }

        /// <summary>
        /// The building is created from attributes before the loop moves the reader off the
        /// Building start tag, because attributes can only be read there.
        /// </summary>
        private void ReadBuilding()
        {
            EldalorDocBuilding building = this.SettingEldalorDocBuilding();  
            while (m_xmlReader.Read())
            {               
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "Levels")
                            if (!m_xmlReader.IsEmptyElement) ReadLevels(building);
                        break;
                    case XmlNodeType.EndElement:
                        if (m_xmlReader.Name == "Building") return;
                        break;
                }
                // This repeats the switch's check on the Building end tag, so the method returns
                // on either of them.
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "Building") return;
            }
        }

        /// <summary>
        /// Creates the building only when a Name attribute exists. Font is applied only to a
        /// building that was created; for example Name="Main" Font="Arial" gives building Main with
        /// font Arial, while only Font="Arial" returns null.
        /// </summary>
        private EldalorDocBuilding SettingEldalorDocBuilding()
        {
            IDictionary<string, string> attributes = this.ReadAttributes();
            string name = string.Empty;
            string font = string.Empty;
            EldalorDocBuilding building = null;
            if(attributes.TryGetValue("Name", out name))
            building = m_docProject.CreateChild(name) as EldalorDocBuilding;
            if (attributes.TryGetValue("Font", out font))
            {
                if (building != null)
                {
                    building.Font = font;
                }
            }
            return building;
        }

        /// <summary>
        /// Sends each Level element to ReadLevel until the Levels end tag, or returns early on a
        /// Building end tag.
        /// </summary>
        private void ReadLevels(EldalorDocBuilding building)
        {

            while (m_xmlReader.Read())
            {          
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "Level")
                            ReadLevel(building);
                        break;
                    case XmlNodeType.EndElement:
                        // This break only leaves the switch; the actual exit on a Levels end tag
                        // is the check after the switch.
                        if (m_xmlReader.Name == "Levels") break;
                        if (m_xmlReader.Name == "Building") return;
                        break;
                }
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "Levels") break;
            }
        }

        /// <summary>
        /// The level is created from the start tag's attributes, and each Rooms child is then read
        /// into it until the Level end tag.
        /// </summary>
        private void ReadLevel(EldalorDocBuilding building)
        {
            EldalorDocLevel level = this.SettingEldalorDoclevel(building);           
            while (m_xmlReader.Read())
            {               
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "Rooms")
                            ReadRooms(level);
                        break;
                    case XmlNodeType.EndElement:
                        if (m_xmlReader.Name == "Level") return;
                        break;
                }
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "Level") return;
            }
        }

        /// <summary>
        /// Creates the level only when the element has at least one attribute. Empty values are
        /// skipped, so &lt;Level Font="X"&gt; gives a level named "" with font X, while
        /// &lt;Level&gt; returns null.
        /// </summary>
        private EldalorDocLevel SettingEldalorDoclevel(EldalorDocBuilding building)
        {
            EldalorDocLevel level = null;
            string name = string.Empty;
            string font = string.Empty;
            if (m_xmlReader.MoveToFirstAttribute())
            {                  
                do
                {
                    string attrName = m_xmlReader.Name;
                    string attrValue = m_xmlReader.Value;
                    if (attrValue != string.Empty)
                    {
                        switch (attrName)
                        {
                            case "Name": name = attrValue; break;
                            case "Font": font = attrValue; break;
                        }
                    }
                }
                while (m_xmlReader.MoveToNextAttribute());
                // CreateChild is called once, after all attributes are read, so the order of Name
                // and Font doesn't matter.
                level = building.CreateChild(name) as EldalorDocLevel;
                level.Font = font;
            }            
            return level;
        }

        /// <summary>
        /// Sends each Room element to ReadRoom until the Rooms end tag, or returns early on a Level
        /// end tag.
        /// </summary>
        private void ReadRooms(EldalorDocLevel level)
        {
            while (m_xmlReader.Read())
            {
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "Room")
                            ReadRoom(level);
                        break;
                    case XmlNodeType.EndElement:
                        if (m_xmlReader.Name == "Rooms") break;
                        if (m_xmlReader.Name == "Level") return;
                        break;
                }
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "Rooms") break;
            }
        }

        /// <summary>
        /// A self-closing Functions is skipped, since ReadControlGroups waits for a Functions or
        /// Room end tag. A Room end tag ends this method.
        /// </summary>
        private void ReadRoom(EldalorDocLevel level)
        {
            EldalorDocRoom room = this.SettingEldalorDocRoom(level);
            while (m_xmlReader.Read())
            {               
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "Functions" && !m_xmlReader.IsEmptyElement)
                           ReadControlGroups(room);
                        break;
                    case XmlNodeType.EndElement:
                        // This break only leaves the switch; the Rooms end check after the switch
                        // is what ends the loop.
                        if (m_xmlReader.Name == "Rooms") break;
                        if (m_xmlReader.Name == "Room") return;
                        break;
                }
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "Rooms") break;
            }
        }

        /// <summary>
        /// Reads Name, Filter and Font in any order and creates the room only if the element has
        /// attributes. For example Filter="" is skipped, so Filter stays an empty string.
        /// </summary>
        private EldalorDocRoom SettingEldalorDocRoom(EldalorDocLevel level)
        {
            EldalorDocRoom room = null;
            string name = string.Empty;
            string filter = string.Empty;
            string font = string.Empty;
            if (m_xmlReader.MoveToFirstAttribute())
            {                  
                do
                {
                    string attrName = m_xmlReader.Name;
                    string attrValue = m_xmlReader.Value;
                    if (attrValue != string.Empty)
                    {
                        switch (attrName)
                        {
                            case "Name": name = attrValue; break;
                            case "Filter": filter = attrValue; break;
                            case "Font": font = attrValue; break;
                        }
                    }
                }
                while (m_xmlReader.MoveToNextAttribute());
                // The room is created once all three values are known; an empty Name still creates
                // a room named "".
                room = level.CreateChild(name) as EldalorDocRoom;                
                room.Filter = filter;
                room.Font = font;
            }
            return room;
        }

        /// <summary>
        /// Function elements in the XML become control groups of the room.
        /// </summary>
        private void ReadControlGroups(EldalorDocRoom room)
        {
            while (m_xmlReader.Read())
            {
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "Function")
                            ReadControlGroup(room);
                        break;
                    case XmlNodeType.EndElement:
                        // This break only leaves the switch, and the loop ends at the check after
                        // it.
                        if (m_xmlReader.Name == "Functions") break;
                        if (m_xmlReader.Name == "Room") return;
                        break;
                }
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "Functions") break;
            }
        }

        /// <summary>
        /// Creates the control group from the Function start tag, then reads each Controls child
        /// into it until the Function end tag.
        /// </summary>
        private void ReadControlGroup(EldalorDocRoom room)
        {
            EldalorDocControlGroup controlGroup = this.SettingEldalorDocControlGroup(room);
            while (m_xmlReader.Read())
            {
                ShowXml();               
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "Controls")
                            ReadControls(controlGroup);
                        break;
                    case XmlNodeType.EndElement:
                        if (m_xmlReader.Name == "Function") return;
                        break;
                }
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "Function") return;
            }
        }

        /// <summary>
        /// Works the same as the room reader with Name and Font only; no attributes means no
        /// control group is created and null is returned.
        /// </summary>
        private EldalorDocControlGroup SettingEldalorDocControlGroup(EldalorDocRoom room)
        {
            EldalorDocControlGroup controlGroup = null;
            string name = string.Empty;
            string font = string.Empty;
            if (m_xmlReader.MoveToFirstAttribute())
            {                  
                do
                {
                    string attrName = m_xmlReader.Name;
                    string attrValue = m_xmlReader.Value;
                    if (attrValue != string.Empty)
                    {
                        switch (attrName)
                        {
                            case "Name": name = attrValue; break;
                            case "Font": font = attrValue; break;
                        }
                    }
                }
                while (m_xmlReader.MoveToNextAttribute());
                controlGroup = room.CreateChild(name) as EldalorDocControlGroup;                
                controlGroup.Font = font;
            }
            return controlGroup;
        }

        /// <summary>
        /// Shared by rooms, favourites and the four project sections. An element is read as a
        /// control only when its name is one of the factory's ControlNames; other elements are
        /// walked over without being read.
        /// </summary>
        private void ReadControls(EldalorDocContainer ctrlsContainer)
        {
            while (m_xmlReader.Read())
            {
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        // The factory's name list decides which element names are controls, so a
                        // new control element must be registered there before it is read.
                        if (EldalorDocControlFactory.Instance.ControlNames.Contains(m_xmlReader.Name))
                            ReadControl(ctrlsContainer);
                        break;
                    case XmlNodeType.EndElement:
                        if (m_xmlReader.Name == "WeatherValues") return;
                        break;
                }
                // The loop stops at the first enclosing end tag it meets, so it works whether it
                // was called from a Controls element or from a whole section such as
                // TimeSwitchControls.
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && (m_xmlReader.Name == "Controls" || m_xmlReader.Name == "Function" || m_xmlReader.Name == "Favourites" || m_xmlReader.Name == "TimeSwitchControls" || m_xmlReader.Name == "CsChartControls" || m_xmlReader.Name == "StoreSceneControls")) break;
            }
        }

        /// <summary>
        /// The control name is kept so the new control can be created by that name. Child elements
        /// are read even when creation returned null, so the reader still moves past them.
        /// </summary>
        private void ReadControl(EldalorDocContainer container)
        {            
            string controlXmlName = m_xmlReader.Name;
            // Attributes are read here, before the loop's first Read moves the reader off the
            // control's start tag.
            EldalorDocControl control = CreateAndReadAttributes_Control(container, controlXmlName);

            while (m_xmlReader.Read())
            {
                ShowXml();                
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (control != null)
                        {
                            if (m_xmlReader.Name == "CtrlDisplayStates")
                            {
                                this.ReadCtrlDisplayStates(control);
                            }
                            // A self-closing Connections is skipped, because ReadConnections waits
                            // for a closing node.
                            if (m_xmlReader.Name == "Connections" && !m_xmlReader.IsEmptyElement)
                            {
                                this.ReadConnections(control);
                            }
                        }
                       
                        break;
                    case XmlNodeType.EndElement:
                        // This break only leaves the switch; the check after the switch ends the
                        // loop at a Controls end tag.
                        if (m_xmlReader.Name == "Controls") break;
                        // The end tag of any control name ends the method, not only the name this
                        // control started with.
                        if (EldalorDocControlFactory.Instance.ControlNames.Contains(m_xmlReader.Name)) return;
                        break;
                }
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "Controls") break;
            }
        }

        /// <summary>
        /// The container makes the control from its XML name with an empty second argument. If the
        /// result isn't an EldalorDocControl, no attributes are read and null is returned.
        /// </summary>
        private EldalorDocControl CreateAndReadAttributes_Control(EldalorDocContainer ctrlContainer, string controlXmlName)
        {
            EldalorDocControl control = ctrlContainer.CreateChild(controlXmlName,"") as EldalorDocControl;
            if (control != null)
            {
                IDictionary<string, string> attributes = this.ReadAttributes();
                // Base attributes are applied before the type-specific ones, and both read the
                // same dictionary.
                ReadControlBaseAttributes(control, attributes);
                ReadControlTypeSpecificAttributes(control, attributes);               
            }
            return control;
        }

        /// <summary>
        /// Name and Font are applied only when present; a missing attribute leaves the control's
        /// current value.
        /// </summary>
        private void ReadControlBaseAttributes(EldalorDocControl control, IDictionary<string, string> attributes)
        {
            string attrValue = string.Empty;
            if(attributes.TryGetValue("Name", out attrValue))
            {
                control.Name = attrValue;
            }

            string font = string.Empty;
            if(attributes.TryGetValue("Font", out font))
            {
                control.Font = font;
            }
        }

        /// <summary>
        /// Looks up the reader for the control's exact type and calls it, or logs a warning when no
        /// reader is registered.
        /// </summary>
        private void ReadControlTypeSpecificAttributes(EldalorDocControl control, IDictionary<string, string> attributes)
        {
            ReadControlAttributesDelegate readFct = null;
            if(m_ControlTypeToReadFctMap.TryGetValue(control.GetType(), out readFct))
            {
                readFct(control, attributes);
            }
            else
            {
                // The IsWarnEnabled check skips building the message string when warnings are off.
                if (log.IsWarnEnabled) log.Warn("No attribute Reader for " + control.GetType().ToString());
            }
        }

        /// <summary>
        /// The shape every per-type reader in the map must have, so they can all be stored and
        /// called the same way.
        /// </summary>
        private delegate void ReadControlAttributesDelegate(EldalorDocControl control, IDictionary<string, string> attributes);


        /// <summary>
        /// Each per-type reader casts to its own type; the map only pairs it with that type, so the
        /// cast matches.
        /// </summary>
        private void ReadSwitchAttributes(EldalorDocControl control, IDictionary<string, string> attributes)
        {
            EldalorDocSwitch thisControl = (EldalorDocSwitch)control;
            string attrValue = "";
            if (attributes.TryGetValue("Type", out attrValue))
            {
                thisControl.SwitchType = attrValue;
            }            
        }

        /// <summary>
        /// Type and EvaluationType are both stored as plain strings, without checking their values.
        /// </summary>
        private void ReadControlModeAttributes(EldalorDocControl control, IDictionary<string, string> attributes)
        {
            EldalorDocControlMode thisControl = (EldalorDocControlMode)control;
            string type = string.Empty;            
            string evalType = string.Empty;
            if(attributes.TryGetValue("Type", out type))
            {
                thisControl.ControlModeType = type;
            }
            if (attributes.TryGetValue("EvaluationType", out evalType))
            {
                thisControl.EvaluationType = evalType;
            }            
        }

        /// <summary>
        /// Reads MinValue/MaxValue first, then StepWidth. Convert.ToInt32 uses the current culture
        /// and throws on text like "1.5" or a value outside the int range, which aborts the read.
        /// </summary>
        private void ReadDimmerAttributes(EldalorDocControl control, IDictionary<string, string> attributes)
        {
            EldalorDocDimmer thisControl = (EldalorDocDimmer)control;
            ReadMinMaxAttributes(thisControl, attributes);
            string attrValue;
            if (attributes.TryGetValue("StepWidth", out attrValue))
            {
                thisControl.StepWidth = Convert.ToInt32(attrValue);
            }
        }

        /// <summary>
        /// Reads the same attributes with the same parsing as the dimmer, for the dimmer knob type.
        /// </summary>
        private void ReadDimmerKnobAttributes(EldalorDocControl control, IDictionary<string, string> attributes)
        {
            EldalorDocDimmerKnob thisControl = (EldalorDocDimmerKnob)control;
            ReadMinMaxAttributes(thisControl, attributes);
            string attrValue;
            if (attributes.TryGetValue("StepWidth", out attrValue))
            {
                thisControl.StepWidth = Convert.ToInt32(attrValue);
            }
        }

        /// <summary>
        /// The colour control reads only DefaultMinValue and DefaultMaxValue, not
        /// MinValue/MaxValue.
        /// </summary>
        private void ReadColourControlAttributes(EldalorDocControl control, IDictionary<string, string> attributes)
        {
            EldalorDocColourControl thisControl = (EldalorDocColourControl)control;
            ReadDefaultMinMaxAttributes(thisControl, attributes);
        }

		/// <summary>
		/// Tunable white reads both pairs: MinValue/MaxValue and DefaultMinValue/DefaultMaxValue.
		/// </summary>
		private void ReadTunableWhiteControlAttributes(EldalorDocControl control, IDictionary<string, string> attributes)
        {
            EldalorDocTunableWhiteControl thisControl = (EldalorDocTunableWhiteControl)control;
            ReadMinMaxAttributes(thisControl, attributes);
            ReadDefaultMinMaxAttributes(thisControl, attributes);
        }

        /// <summary>
        /// All three attributes are kept as strings; DefaultDecimalPlaces is not parsed as a number
        /// here.
        /// </summary>
        private void ReadWeatherAnalogValueAttributes(EldalorDocControl control, IDictionary<string, string> attributes)
        {
            EldalorDocWeatherAnalogValue thisControl = (EldalorDocWeatherAnalogValue)control;
            string valueType = string.Empty;
            if (attributes.TryGetValue("Type", out valueType))
            {
                thisControl.ValueType = valueType;
            }
            string defaultDecimalPlaces = string.Empty;
            if (attributes.TryGetValue("DefaultDecimalPlaces", out defaultDecimalPlaces))
            {
                thisControl.DefaultDecimalPlaces = defaultDecimalPlaces;
            }
            string defaultUnit = string.Empty;
            if (attributes.TryGetValue("DefaultUnit", out defaultUnit))
            {
                thisControl.DefaultUnit = defaultUnit;
            }
        }

        /// <summary>
        /// Only Type is read, and it is stored as ValueType.
        /// </summary>
        private void ReadWeatherBinaryValueAttributes(EldalorDocControl control, IDictionary<string, string> attributes)
        {
            EldalorDocWeatherBinaryValue thisControl = (EldalorDocWeatherBinaryValue)control;
            string valueType = string.Empty;
            if (attributes.TryGetValue("Type", out valueType))
            {
                thisControl.ValueType = valueType;
            }
        }

        /// <summary>
        /// Works the same as the weather binary reader: only Type, stored as ValueType.
        /// </summary>
        private void ReadWeatherPlaceholderAttributes(EldalorDocControl control, IDictionary<string, string> attributes)
        {
            EldalorDocWeatherPlaceholder thisControl = (EldalorDocWeatherPlaceholder)control;
            string valueType = string.Empty;
            if (attributes.TryGetValue("Type", out valueType))
            {
                thisControl.ValueType = valueType;
            }
        }

        /// <summary>
        /// Slat blind, basic reference value, multi read-only and blind control all need only
        /// MinValue/MaxValue.
        /// </summary>
        private void ReadSlatBlindAttributes(EldalorDocControl control, IDictionary<string, string> attributes)
        {
            EldalorDocSlatBlind thisControl = (EldalorDocSlatBlind)control;
            ReadMinMaxAttributes(thisControl, attributes);
        }

        private void ReadBasicRefValueAttributes(EldalorDocControl control, IDictionary<string, string> attributes)
        {
            EldalorDocBasicRefValue thisControl = (EldalorDocBasicRefValue)control;
            ReadMinMaxAttributes(thisControl, attributes);
        }

        private void ReadMultiReadOnlyAttributes(EldalorDocControl control, IDictionary<string, string> attributes)
        {
            EldalorDocMultiReadOnly thisControl = (EldalorDocMultiReadOnly)control;
            ReadMinMaxAttributes(thisControl, attributes);
        }

        private void ReadBlindControlAttributes(EldalorDocControl control, IDictionary<string, string> attributes)
        {
            EldalorDocBlindControl thisControl = (EldalorDocBlindControl)control;
            ReadMinMaxAttributes(thisControl, attributes);
        }

        /// <summary>
        /// SymmetricOffsetSize is parsed as an int in the current culture. StepSize is parsed with
        /// the invariant culture and then clamped and rounded to a half step.
        /// </summary>
        private void ReadBasicRefValueOffsetAttributes(EldalorDocControl control, IDictionary<string, string> attributes)
        {
            EldalorDocBasicRefValueOffset thisControl = (EldalorDocBasicRefValueOffset)control;
            ReadMinMaxAttributes(thisControl, attributes);
            string attrValue;
            if (attributes.TryGetValue("SymmetricOffsetSize", out attrValue))
            {
                thisControl.SymmetricOffsetSize = Convert.ToInt32(attrValue);
            }
            if (attributes.TryGetValue("StepSize", out attrValue))
            {
                // The invariant culture means "1.5" parses the same on every machine; the result
                // is then limited to 0.5, 1.0, 1.5 or 2.0.
                thisControl.StepSize = CheckStepSize(Convert.ToDouble(attrValue, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Clamps the value to 0.5 through 2.0 and then rounds it to a half step. Examples: 0.3
        /// gives 0.5, 3 gives 2.0, 1.3 stays 1.3 after clamping and rounds to 1.5, and 0.8 gives
        /// 1.0.
        /// </summary>
        private double CheckStepSize(double stepSize)
        {
            
            if (stepSize < 0.5)
            {
                stepSize = 0.5;
            }
            else if (stepSize > 2.0)
            {
                stepSize = 2.0;
            }
            if(stepSize != 0.5 || stepSize != 1.0 || stepSize != 1.5 || stepSize != 2.0)
            {                
                stepSize = this.RoundStepSize(stepSize);
            }
            return stepSize;
        }

        /// <summary>
        /// Picks the nearest of 0.5, 1.0, 1.5 and 2.0, with ties going up: 0.75 gives 1.0, 1.25
        /// gives 1.5, 1.75 gives 2.0. Values of 2.0 or more are returned unchanged, which after
        /// clamping can only be 2.0.
        /// </summary>
        private double RoundStepSize(double stepSize)
        {
            if (stepSize < 0.75)
            {
                stepSize = 0.5;
            }
            else if (stepSize < 1.25)
            {
                stepSize = 1.0;
            }
            else if (stepSize < 1.75)
            {
                stepSize = 1.5;
            }
            else if (stepSize < 2.0)
            {
                stepSize = 2.0;
            }
            return stepSize;
        }

        /// <summary>
        /// Each bound is set only when its attribute is present, parsed with the invariant culture.
        /// MinValue above MaxValue is not checked, and text that isn't a number throws and aborts
        /// the read.
        /// </summary>
        private void ReadMinMaxAttributes(IEldalorDocControlWithMinMaxValue controlWthMinMax, IDictionary<string, string> attributes)
        {                       
            string attrValue;
            if (attributes.TryGetValue("MinValue", out attrValue))
            {
                controlWthMinMax.MinValue = Convert.ToDouble(attrValue,CultureInfo.InvariantCulture);
            }
            if (attributes.TryGetValue("MaxValue", out attrValue))
            {
                controlWthMinMax.MaxValue = Convert.ToDouble(attrValue, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Works the same as the MinValue/MaxValue reader, for the default range attributes.
        /// </summary>
        private void ReadDefaultMinMaxAttributes(IEldalorDocControlWithDefaultMinMaxValue controlWithDefaultMinMax, IDictionary<string, string> attributes)
        {
            string attrValue;
            if (attributes.TryGetValue("DefaultMinValue", out attrValue))
            {
                controlWithDefaultMinMax.DefaultMinValue = Convert.ToDouble(attrValue, CultureInfo.InvariantCulture);
            }
            if (attributes.TryGetValue("DefaultMaxValue", out attrValue))
            {
                controlWithDefaultMinMax.DefaultMaxValue = Convert.ToDouble(attrValue, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Shared by controls, function pages and quick links through their common base type. Each
        /// CtrlDisplayState child is added to that owner's collection.
        /// </summary>
        private void ReadCtrlDisplayStates(EldalorDocControlBase control)
        {
            while (m_xmlReader.Read())
            {
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "CtrlDisplayState")
                        {
                            this.ReadCtrlDisplayState(control.CtrlDisplayStates);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        // A Control end tag ends the method early, in case no closing tag of this
                        // list was seen first.
                        if (m_xmlReader.Name == "Control") return;
                        break;
                }
                // Ends on the CtrlDisplayStates end tag, and also on a Connections end tag.
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && (m_xmlReader.Name == "CtrlDisplayStates" || m_xmlReader.Name == "Connections")) break;                
            }
        }

        /// <summary>
        /// Gets or creates the state named in the start tag, then reads its CtrlDisplayElement
        /// children.
        /// </summary>
        private void ReadCtrlDisplayState(EldalorDocCtrlDisplayStates eldalorDocCtrlDisplayStates)
        {
           
            EldalorDocCtrlDisplayState state = this.CreateAndReadAttributes_CtrlDisplayState(eldalorDocCtrlDisplayStates);

            while (m_xmlReader.Read())
            {
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "CtrlDisplayElement")
                        {
                            this.ReadCtrlDisplayElement(state);
                        }                        
                        break;
                    case XmlNodeType.EndElement:
                        if ((m_xmlReader.Name == "CtrlDisplayState")) break;
                        // A CtrlDisplayStates end tag returns here as well, in case the state's
                        // own end tag was not seen.
                        if (m_xmlReader.Name == "CtrlDisplayStates") return;
                        break;
                }
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "CtrlDisplayState") break;
            }
        }        
   
        /// <summary>
        /// A state with the same name that already exists is reused and filled rather than
        /// duplicated. When Name is missing, TryGetValue leaves name null, and the new child is
        /// created with that null name.
        /// </summary>
        private EldalorDocCtrlDisplayState CreateAndReadAttributes_CtrlDisplayState(EldalorDocCtrlDisplayStates eldalorDocCtrlDisplayStates)
        {
            EldalorDocCtrlDisplayState state = null;
            
            IDictionary<string, string> attributes = this.ReadAttributes();
            string name = "";            
            if (attributes.TryGetValue("Name", out name))
            {
                state = eldalorDocCtrlDisplayStates.FindByName(name) as EldalorDocCtrlDisplayState;                
            }
            if (state == null)
            {
                state = eldalorDocCtrlDisplayStates.CreateChild(name) as EldalorDocCtrlDisplayState;                
            }
            
            return state;
        }

        /// <summary>
        /// Gets or creates the named element, then lets TextBlock or ImageBlock children set its
        /// display block. When both appear, the later one replaces the earlier.
        /// </summary>
        private void ReadCtrlDisplayElement(EldalorDocCtrlDisplayState state)
        {           
            EldalorDocCtrlDisplayElement element = this.CreateAndReadAttributes_CtrlDisplayElement(state);          
            
            while (m_xmlReader.Read())
            {
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "TextBlock")
                        {
                            this.ReadTextBlock(element);
                        }
                        else if (m_xmlReader.Name == "ImageBlock")
                        {
                            this.ReadImageBlock(element);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        // This break only leaves the switch; the loop ends at the check after it.
                        if (m_xmlReader.Name == "CtrlDisplayElement") break;
                        if (m_xmlReader.Name == "CtrlDisplayState") return;
                        break;
                }
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "CtrlDisplayElement") break;
            }
        }
        /// <summary>
        /// Works the same as the state lookup one level down: an element with a matching name is
        /// reused, and otherwise one is created.
        /// </summary>
        private EldalorDocCtrlDisplayElement CreateAndReadAttributes_CtrlDisplayElement(EldalorDocCtrlDisplayState state)
        {
            EldalorDocCtrlDisplayElement element = null;

            IDictionary<string, string> attributes = this.ReadAttributes();
            string name = "";
            if (attributes.TryGetValue("Name", out name))
            {
                element = state.FindByName(name) as EldalorDocCtrlDisplayElement;               
            }
            if(element == null)
            {
                element = state.CreateChild(name) as EldalorDocCtrlDisplayElement;                
            }
            
            return element;
        }

        /// <summary>
        /// The block's attributes are read from its start tag, and the loop then only looks for the
        /// ImageBlock end tag, or a CtrlDisplayElement end tag as an early stop.
        /// </summary>
        private void ReadImageBlock(EldalorDocCtrlDisplayElement element)
        {            
            CreateAndReadAttributes_ImageBlock(element);
            
            while (m_xmlReader.Read())
            {
                ShowXml();
                switch (m_xmlReader.NodeType)
                {              
                    case XmlNodeType.EndElement:
                        if (m_xmlReader.Name == "ImageBlock") break;
                        if (m_xmlReader.Name == "CtrlDisplayElement") return;
                        break;
                }
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "ImageBlock") break;
            }

        }

        /// <summary>
        /// Keeps an existing block only if its type is exactly EldalorDocImageBlock, so only Source
        /// is overwritten there. Any other block, such as a text block, is replaced with a new
        /// image block.
        /// </summary>
        private void  CreateAndReadAttributes_ImageBlock(EldalorDocCtrlDisplayElement element)
        {
            if (element.DisplayBlock == null || element.DisplayBlock.GetType() != typeof(EldalorDocImageBlock)) element.DisplayBlock = new EldalorDocImageBlock();

            EldalorDocImageBlock imgBlock = (EldalorDocImageBlock)element.DisplayBlock;
            IDictionary<string, string> attributes = this.ReadAttributes();
            string attrValue;
            if (attributes.TryGetValue("Source", out attrValue))
            {
                imgBlock.Source = attrValue;
            }
        }

        /// <summary>
        /// Works the same as the image block reader, ending at the TextBlock end tag.
        /// </summary>
        private void ReadTextBlock(EldalorDocCtrlDisplayElement element)
        {
            CreateAndReadAttributes_TextBlock(element);
            
            while (m_xmlReader.Read())
            {
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.EndElement:
                        if (m_xmlReader.Name == "TextBlock") break;
                        if (m_xmlReader.Name == "CtrlDisplayElement") return;
                        break;
                }
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "TextBlock") break;
            }           
                       
        }

        /// <summary>
        /// Keeps an existing text block and overwrites only the Text and Color attributes that are
        /// present; any other block type is replaced with a new text block.
        /// </summary>
        private void CreateAndReadAttributes_TextBlock(EldalorDocCtrlDisplayElement element)
        {
            if (element.DisplayBlock == null || element.DisplayBlock.GetType() != typeof(EldalorDocTextBlock)) element.DisplayBlock = new EldalorDocTextBlock();

            EldalorDocTextBlock textBlock = (EldalorDocTextBlock)element.DisplayBlock;          

            IDictionary<string, string> attributes = this.ReadAttributes();
            string attrValue;
            if (attributes.TryGetValue("Text", out attrValue))
            {
                textBlock.Text = attrValue;
            }
            string color;
            if (attributes.TryGetValue("Color", out color))
            {
                textBlock.Color = color;
            }
        }

        /// <summary>
        /// A Connection has no child content that is read; only its attributes are used.
        /// </summary>
        private void ReadConnection(EldalorDocConnections eldalorDocConnections)
        {
            CreateAndReadAttributes_Connection(eldalorDocConnections);
        }

        /// <summary>
        /// Adds one connection per Connection element. It stops at the Connections end tag or at
        /// any node whose name is a control name.
        /// </summary>
        private void ReadConnections(EldalorDocControl control)
        {
            while (m_xmlReader.Read())
            {
                ShowXml();
                switch (m_xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (m_xmlReader.Name == "Connection")
                        {
                            this.ReadConnection(control.Connections);
                        }
                        break;
                }
                // && binds tighter than ||, so a control-named node of any type, start or end,
                // also ends the loop.
                if (m_xmlReader.NodeType == XmlNodeType.EndElement && m_xmlReader.Name == "Connections" || EldalorDocControlFactory.Instance.ControlNames.Contains(m_xmlReader.Name))
                {
                    // Charts update their temporary connections after all connections are read.
                    // Both branches then leave the method, since break ends the while loop.
                    if (control is EldalorDocCsChart)
                    {
                        EldalorDocCsChart chart = control as EldalorDocCsChart;
                        chart.UpdateTempConnections();
                        return;
                    }
                    else
                        break;
                }
            }
        }

        /// <summary>
        /// Adds a connection for a Name attribute. For a chart, a Color attribute is stored in the
        /// chart colour slot matching the current connection count.
        /// </summary>
        private void CreateAndReadAttributes_Connection(EldalorDocConnections eldalorDocConnections)
        {
            IDictionary<string, string> attributes = this.ReadAttributes();
            string name = "";
            string color = string.Empty;    
                
            if (attributes.TryGetValue("Name", out name))
            {
                eldalorDocConnections.CreateChild(name);               
            }

            if (attributes.TryGetValue("Color", out color))
            {
                EldalorDocCsChart eldalorDocCsChart = eldalorDocConnections.Parent as EldalorDocCsChart;
                if (eldalorDocCsChart != null)
                {
                    // The slot comes from Children.Count at this point: 1 gives FirstConnStrColor
                    // through 4 giving FourthConnStrColor. Any other count, including 0 or 5,
                    // drops the colour.
                    int number = eldalorDocConnections.Children.Count;
                    switch(number)
                    {
                        case 1 :
                            eldalorDocCsChart.FirstConnStrColor = color; break;
                        case 2:
                            eldalorDocCsChart.SecondConnStrColor = color; break;
                        case 3:
                            eldalorDocCsChart.ThirdConnStrColor = color; break;
                        case 4:
                            eldalorDocCsChart.FourthConnStrColor = color; break;
                    }
                }
            }
        }
        /// <summary>
        /// Copies every attribute of the current element into a new dictionary keyed by qualified
        /// name, in document order. Well-formed XML forbids duplicate attribute names on one
        /// element, so Add does not meet a key twice.
        /// </summary>
        private IDictionary<string,string> ReadAttributes()
        {
            IDictionary<string, string> retVal = new Dictionary<string, string>();
            // XmlReader also exposes namespace declarations as attributes, so xmlns entries end up
            // in the dictionary too. The reader is left on the last attribute.
            if (m_xmlReader.MoveToFirstAttribute())
            {
                do
                {
                    retVal.Add(m_xmlReader.Name, m_xmlReader.Value);

                }
                while (m_xmlReader.MoveToNextAttribute());
            }
            return retVal;
        }
        
        /// <summary>
        /// Passes straight through to XmlReader.MoveToContent, which skips non-content nodes such
        /// as whitespace and comments.
        /// </summary>
        private XmlNodeType MoveToContent()
        {
            return m_xmlReader.MoveToContent();
        }
        /// <summary>
        /// Passes straight through to XmlReader.MoveToElement, which moves from an attribute back
        /// to the element that owns it.
        /// </summary>
        private bool MoveToElement()
        {
            return m_xmlReader.MoveToElement();
        }
        #endregion
    }

}
