/*
 * Saves a project tree as XML by walking it from the top: project info, the channel
 * configurations, settings, the sheet layout, then the time-switch, chart, store-scene and weather
 * control lists, and finally buildings, levels, rooms, functions and their controls. Every element
 * goes through the single XmlWriter field that WriteDocument opens, so the private Write methods
 * work only while that call is running. Attributes that depend on the control type are found by
 * exact runtime type in a delegate map filled by the constructor. A control type missing from the
 * map is logged and saved with only its common parts. On failure WriteDocument returns false and
 * keeps the exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

using log4net;
using System.Globalization;

namespace BelviVel
{
    /// <summary>
    /// Saves a whole EldalorDocProject as one XML document in the namespace m_ns. The element order
    /// written here is the order a reader of the file meets.
    /// </summary>
    public class EldalorDocXmlWriter
    {
        /// <summary>
        /// Every attribute writer takes the base control type, so one map can hold writers for all
        /// control types.
        /// </summary>
        private delegate void WriteControlAttributesDelegate(EldalorDocControl control);

        /// <summary>
        /// The keys are exact runtime types. Lookup uses GetType(), so a subclass of a registered
        /// type finds no entry and gets no type-specific attributes.
        /// </summary>
        private IDictionary<Type, WriteControlAttributesDelegate> m_ControlTypeToWriteFctMap = new Dictionary<Type, WriteControlAttributesDelegate>();

        private static readonly ILog log = LogManager.GetLogger(typeof(EldalorDocXmlWriter));

        /// <summary>
        /// Holds the exception from the last failed WriteDocument call; a later successful call
        /// does not clear it.
        /// </summary>
        public Exception WriteException { get; protected set; }

        /// <summary>
        /// The file is written as UTF-16 (Encoding.Unicode) with indented elements, and m_ns is the
        /// namespace given to every element.
        /// </summary>
        public EldalorDocXmlWriter(string filePath, EldalorDocProject docProject)
        {
            this.m_docProject = docProject;
            this.m_filePath = filePath;
            this.m_xmlWriterSettings = new XmlWriterSettings();
            m_xmlWriterSettings.Encoding = Encoding.Unicode;
            this.m_xmlWriterSettings.Indent = true;
            this.m_ns = "http://schemas.example/EldalorLotse/1.2";

            // The map is filled once for each writer instance, before any write can use it.
            FillControlTypeToWriteFctMap();
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each control type can be registered only
        /// once.
        /// </summary>
        private void FillControlTypeToWriteFctMap()
        {
            this.m_ControlTypeToWriteFctMap.Add(typeof(EldalorDocSwitch), this.WriteSwitchAttributes);
            this.m_ControlTypeToWriteFctMap.Add(typeof(EldalorDocControlMode), this.WriteControlModeAttributes);
            this.m_ControlTypeToWriteFctMap.Add(typeof(EldalorDocDimmer), this.WriteDimmerAttributes);
            this.m_ControlTypeToWriteFctMap.Add(typeof(EldalorDocSlatBlind), this.WriteSlatBlindAttributes);
            this.m_ControlTypeToWriteFctMap.Add(typeof(EldalorDocBasicRefValue), this.WriteBasicRefValueAttributes);
            this.m_ControlTypeToWriteFctMap.Add(typeof(EldalorDocMultiReadOnly), this.WriteMultiReadOnlyAttributes);
            // EldalorDocAnalogKnob has no writer of its own. The lambda casts the control so that
            // the shared min/max writer, which takes the interface type, fits the delegate
            // signature.
            this.m_ControlTypeToWriteFctMap.Add(typeof(EldalorDocAnalogKnob), control => this.WriteMinMaxAttributes((EldalorDocAnalogKnob)control));
            this.m_ControlTypeToWriteFctMap.Add(typeof(EldalorDocBlindControl), this.WriteBlindControlAttributes);
            this.m_ControlTypeToWriteFctMap.Add(typeof(EldalorDocBasicRefValueOffset), this.WriteBasicRefValueOffsetAttributes);
            this.m_ControlTypeToWriteFctMap.Add(typeof(EldalorDocColourControl), this.WriteColourControlAttributes);
            this.m_ControlTypeToWriteFctMap.Add(typeof(EldalorDocTunableWhiteControl), this.WriteTunableWhiteControlAttributes);
            this.m_ControlTypeToWriteFctMap.Add(typeof(EldalorDocDimmerKnob), this.WriteDimmerKnobAttributes);
            this.m_ControlTypeToWriteFctMap.Add(typeof(EldalorDocWeatherAnalogValue), this.WriteWeatherAnalogValueControlAttributes);
            this.m_ControlTypeToWriteFctMap.Add(typeof(EldalorDocWeatherBinaryValue), this.WriteWeatherBinaryValueControlAttributes);
            this.m_ControlTypeToWriteFctMap.Add(typeof(EldalorDocWeatherPlaceholder), this.WriteWeatherPlaceholderAttributes);
        }

        public bool WriteDocument()
        {
            try
            {
                // The project is written to a file beside the old one, which is replaced only once
                // writing has succeeded, so a failed save leaves the previous project in place.
                string tempPath = m_filePath + ".tmp";
                // Disposing the writer flushes and closes the file before it replaces the old one.
                using (m_xmlWriter = XmlWriter.Create(tempPath, this.m_xmlWriterSettings))
                {
                    this.WriteProject();
                }
                // File.Move throws when the target exists, so the old file is deleted first. An
                // exception between the delete and the move leaves only the .tmp file on disk.
                if (File.Exists(m_filePath))
                {
                    File.Delete(m_filePath);
                }
                File.Move(tempPath, m_filePath);
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from writing, deleting and moving all end here, and the method
                // returns false.
                EldalorDocXmlWriter.log.Error("Das Projekt konnte nicht gespeichert werden ", ex);
                WriteException = ex;
            }
            return false;
        }

        /// <summary>
        /// The order of the root's children is fixed here. ProjectInfo comes first and Buildings
        /// last, which lets a reader stop after ProjectInfo.
        /// </summary>
        private void WriteProject()
        {
            m_xmlWriter.WriteStartElement("Project", m_ns);
            m_xmlWriter.WriteAttributeString("Version", "1.2");
            // The GUID string is wrapped in braces, so a StrGUID of abc is written as {abc}.
            m_xmlWriter.WriteAttributeString("Id", "{" + m_docProject.StrGUID + "}");
            this.WriteProjectInfo();

            this.WriteTimeSwitchConfigurations(m_docProject.TimeSwitchConfigurations);
            this.WriteCsChartsConfigurations(m_docProject.CsChartsConfigurations);

            this.WriteStoreSceneConfigurations(m_docProject.StoreSceneConfigurations);

            this.WriteProjectSettings();
            this.WriteSheetConfiguration();
            this.WriteTimeSwitches(m_docProject.TimeSwitches);
            this.WriteCsChart(m_docProject.Charts);
            this.WriteStoreScenes(m_docProject.StoreScenes);
            this.WriteWeatherValues(m_docProject.WeatherValues);


            WriteBuildings();
            m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// A null collection leaves out the whole element, and inactive configurations are skipped.
        /// The store-scene configurations, by contrast, are all written.
        /// </summary>
        private void WriteCsChartsConfigurations(EldalorDocCsChartsConfigurations configurations)
        {
            if (configurations == null)
            {
                return;
            }
            this.m_xmlWriter.WriteStartElement("CsChartsConfigurations", this.m_ns);

            foreach (EldalorDocCsChartConfiguration configuration in configurations)
            {
                if (configuration.IsActive)
                {
                    this.WriteCsChartConfiguration(configuration);
                }
            }
            this.m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// The null check lets a collection that holds null entries still be saved.
        /// </summary>
        private void WriteCsChartConfiguration(EldalorDocCsChartConfiguration configuration)
        {
            if (configuration != null)
            {
                this.m_xmlWriter.WriteStartElement("CsChartConfiguration", this.m_ns);
                this.m_xmlWriter.WriteAttributeString("Number", configuration.Number.ToString());
                this.m_xmlWriter.WriteAttributeString("Name", configuration.Name);
                this.m_xmlWriter.WriteAttributeString("Connection", configuration.Connection);
                this.m_xmlWriter.WriteEndElement();
            }
        }

        private void WriteStoreSceneConfigurations(EldalorDocStoreSceneConfigurations configurations)
        {
            if (configurations == null)
            {
                return;
            }
            this.m_xmlWriter.WriteStartElement("StoreSceneConfigurations", this.m_ns);

            foreach (EldalorDocStoreSceneConfiguration configuration in configurations)
            {
                WriteStoreSceneConfiguration(configuration);
            }
            this.m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Store-scene channels are written with their Active flag.
        /// </summary>
        private void WriteStoreSceneConfiguration(EldalorDocStoreSceneConfiguration configuration)
        {
            this.m_xmlWriter.WriteStartElement("StoreSceneConfiguration", this.m_ns);
            this.m_xmlWriter.WriteAttributeString("Name", configuration.Name);
            this.m_xmlWriter.WriteAttributeString("Connection", configuration.Connection);

            this.WriteChannels(configuration, true);
            this.m_xmlWriter.WriteEndElement();
        }

        private void WriteTimeSwitchConfigurations(EldalorDocTimeSwitchConfigurations configurations)
        {
            if (configurations == null)
            {
                return;
            }
            this.m_xmlWriter.WriteStartElement("TimeSwitchConfigurations", this.m_ns);

            foreach (EldalorDocTimeSwitchConfiguration configuration in configurations)
            {
                WriteTimeSwitchConfiguration(configuration);
            }
            this.m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Time-switch channels are written without an Active flag; WriteChannels is passed false.
        /// </summary>
        private void WriteTimeSwitchConfiguration(EldalorDocTimeSwitchConfiguration configuration)
        {
            this.m_xmlWriter.WriteStartElement("TimeSwitchConfiguration", this.m_ns);
            this.m_xmlWriter.WriteAttributeString("Name", configuration.Name);
            this.m_xmlWriter.WriteAttributeString("Connection", configuration.Connection);

            this.WriteChannels(configuration, false);
            this.m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// The Channels element is written even when every channel is free, in which case it stays
        /// empty.
        /// </summary>
        private void WriteChannels(EldalorDocGenericConnectionChannelConf configuration, bool writeActive)
        {
            this.m_xmlWriter.WriteStartElement("Channels", this.m_ns);
            foreach (EldalorDocChannel channel in configuration.Channels)
            {
                if (channel.IsFree == false)
                {
                    this.WriteChannel(channel, writeActive);
                }
            }
            this.m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// XmlConvert writes the flag as lower-case true or false, whatever the culture.
        /// </summary>
        private void WriteChannel(EldalorDocChannel channel, bool writeActive)
        {
            this.m_xmlWriter.WriteStartElement("Channel", this.m_ns);
            this.m_xmlWriter.WriteAttributeString("Number", channel.Number.ToString());
            if (writeActive)
            {
                this.m_xmlWriter.WriteAttributeString("Active", XmlConvert.ToString(channel.Active));
            }
            // The channel's connection is nested as a Connection element, in the same form that
            // controls use.
            this.WriteConnection(channel.ConnectionName);
            this.m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// A null chart list leaves out the CsChartControls element.
        /// </summary>
        private void WriteCsChart(EldalorDocCsCharts eldalorDocCharts)
        {
            if (eldalorDocCharts == null)
            {
                return;
            }
            this.m_xmlWriter.WriteStartElement("CsChartControls", this.m_ns);
            this.WriteControls(eldalorDocCharts);
            this.m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Null settings leave out the whole element. The site text is written as the text content
        /// of a child element, not as an attribute.
        /// </summary>
        private void WriteProjectSettings()
        {
            if (this.m_docProject.Settings == null)
            {
                return;
            }
            this.m_xmlWriter.WriteStartElement("ProjectSettings", this.m_ns);

            this.WriteFontAttribute(this.m_docProject.Settings.Font);

            this.m_xmlWriter.WriteStartElement("PlaceholderSiteText", this.m_ns);
            this.m_xmlWriter.WriteString(this.m_docProject.Settings.PlaceholderSiteText);
            this.m_xmlWriter.WriteEndElement();

            this.m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Both dates pass through WriteDateAttribute, so they are re-formatted the same way
        /// whatever string they are stored in.
        /// </summary>
        private void WriteProjectInfo()
        {
            m_xmlWriter.WriteStartElement("ProjectInfo", m_ns);
            m_xmlWriter.WriteAttributeString("ProjectName", m_docProject.Info.Name);
            m_xmlWriter.WriteAttributeString("Author", m_docProject.Info.Author);

            this.WriteDateAttribute("CreationDate", m_docProject.Info.CreationDate);
            this.WriteDateAttribute("RevisionDate", m_docProject.Info.RevisionDate);

            m_xmlWriter.WriteEndElement();
        }

        private void WriteBuilding(EldalorDocBuilding building)
        {
            this.m_xmlWriter.WriteStartElement("Building", this.m_ns);
            this.m_xmlWriter.WriteAttributeString("Name", building.Name);
            this.WriteFontAttribute(building.Font);
            this.WriteBuildingLevels(building);
            this.m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Each child is cast to EldalorDocLevel in the loop, so a child of another type throws and
        /// stops the save.
        /// </summary>
        private void WriteBuildingLevels(EldalorDocBuilding building)
        {
            this.m_xmlWriter.WriteStartElement("Levels", this.m_ns);
            foreach (EldalorDocLevel level in building.Children)
            {
                this.WriteBuildingLevel(level);
            }
            this.m_xmlWriter.WriteEndElement();
        }

        private void WriteBuildingLevel(EldalorDocLevel level)
        {
            this.m_xmlWriter.WriteStartElement("Level", this.m_ns);
            this.m_xmlWriter.WriteAttributeString("Name", level.Name);
            this.WriteFontAttribute(level.Font);
            this.WriteRooms(level);
            this.m_xmlWriter.WriteEndElement();
        }

        private void WriteBuildings()
        {
            this.m_xmlWriter.WriteStartElement("Buildings", this.m_ns);
            // Each project child is cast to EldalorDocBuilding, so a child of another type throws and
            // aborts the save.
            foreach (EldalorDocBuilding building in m_docProject.Children)
            {
                WriteBuilding(building);
            }
            m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// As with levels, each child is cast to EldalorDocRoom, and a mismatched child throws.
        /// </summary>
        private void WriteRooms(EldalorDocLevel level)
        {
            m_xmlWriter.WriteStartElement("Rooms", m_ns);

            foreach (EldalorDocRoom room in level.Children)
            {
                WriteRoom(room);
            }

            m_xmlWriter.WriteEndElement();
        }

        private void WriteRoom(EldalorDocRoom room)
        {
            m_xmlWriter.WriteStartElement("Room", m_ns);

            m_xmlWriter.WriteAttributeString("Name", room.Name);
            m_xmlWriter.WriteAttributeString("Filter", room.Filter);

            this.WriteFontAttribute(room.Font);
            this.WriteControlGroups(room);

            m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Control groups are saved under the element names Functions and Function, and each child
        /// must be an EldalorDocControlGroup.
        /// </summary>
        private void WriteControlGroups(EldalorDocRoom room)
        {
            m_xmlWriter.WriteStartElement("Functions", m_ns);
            foreach (EldalorDocControlGroup controlGroup in room.Children)
            {
                WriteControlGroup(controlGroup);
            }
            m_xmlWriter.WriteEndElement();
        }

        private void WriteControlGroup(EldalorDocControlGroup controlGroup)
        {
            m_xmlWriter.WriteStartElement("Function", m_ns);
            m_xmlWriter.WriteAttributeString("Name", controlGroup.Name);
            this.WriteFontAttribute(controlGroup.Font);

            this.WriteControls(controlGroup);

            m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// This is shared by control groups, charts, time switches, store scenes, weather values
        /// and favourites; it writes each child in order and casts it to EldalorDocControl.
        /// </summary>
        private void WriteControls(EldalorDocContainer ctrlsContainer)
        {
            m_xmlWriter.WriteStartElement("Controls", m_ns);
            foreach (EldalorDocControl control in ctrlsContainer.Children)
            {
                this.WriteControl(control);
            }
            m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// When the factory has no XML name for the control, nothing is written for it and the
        /// control is left out of the file.
        /// </summary>
        private void WriteControl(EldalorDocControl control)
        {
            string xmlName = EldalorDocControlFactory.Instance.GetXmlNameForControl(control);

            if (xmlName != null)
            {
                m_xmlWriter.WriteStartElement(xmlName, m_ns);
                // XmlWriter takes attributes only before the first child element, so the base and
                // type-specific attributes must come before WriteCtrlDisplayStates, which opens a
                // child element.
                this.WriteControlBaseAttributes(control);
                this.WriteControlTypeSpecificAttributes(control);
                this.WriteCtrlDisplayStates(control.CtrlDisplayStates);
                // Chart connections carry a colour each, while all other controls write plain
                // connections.
                if (control is EldalorDocCsChart)
                {
                    this.WriteConnectionsWithColor(control);
                }
                else
                {
                    this.WriteConnections(control);
                }
                m_xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// The position of a child chooses its colour: index 0 takes FirstConnStrColor and index 3
        /// takes FourthConnStrColor. A fifth or later connection is written with a name but no
        /// Color. A child that is not a connection is skipped but still uses up an index, so the
        /// connection after it gets the next colour.
        /// </summary>
        private void WriteConnectionsWithColor(EldalorDocControl control)
        {
            EldalorDocCsChart csChart = control as EldalorDocCsChart;
            if (csChart == null)
            {
                return;
            }

            m_xmlWriter.WriteStartElement("Connections", m_ns);
            for (int i = 0; i < csChart.Connections.Children.Count; i++)
            {
                EldalorDocConnection connection = csChart.Connections.Children[i] as EldalorDocConnection;
                if (connection != null)
                {
                    m_xmlWriter.WriteStartElement("Connection", m_ns);
                    m_xmlWriter.WriteAttributeString("Name", connection.Name);
                    switch (i)
                    {
                        case 0:
                            m_xmlWriter.WriteAttributeString("Color", csChart.FirstConnStrColor);
                            break;
                        case 1:
                            m_xmlWriter.WriteAttributeString("Color", csChart.SecondConnStrColor);
                            break;
                        case 2:
                            m_xmlWriter.WriteAttributeString("Color", csChart.ThirdConnStrColor);
                            break;
                        case 3:
                            m_xmlWriter.WriteAttributeString("Color", csChart.FourthConnStrColor);
                            break;

                    }
                    m_xmlWriter.WriteEndElement();
                }
            }
            m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// A null control gets no attributes here.
        /// </summary>
        private void WriteControlBaseAttributes(EldalorDocControl control)
        {
            if (control == null)
            {
                return;
            }

            m_xmlWriter.WriteAttributeString("Name", control.Name);
            this.WriteFontAttribute(control.Font);
        }

        /// <summary>
        /// A null or empty font leaves out the Font attribute.
        /// </summary>
        private void WriteFontAttribute(string font)
        {
            if (!string.IsNullOrEmpty(font))
            {
                m_xmlWriter.WriteAttributeString("Font", font);
            }
        }

        /// <summary>
        /// When no writer is found, only a warning is logged, and the message string is built only
        /// when warnings are enabled.
        /// </summary>
        private void WriteControlTypeSpecificAttributes(EldalorDocControl control)
        {
            WriteControlAttributesDelegate writerControlAttributesFctDelegate = null;
            if (this.m_ControlTypeToWriteFctMap.TryGetValue(control.GetType(), out writerControlAttributesFctDelegate))
            {
                writerControlAttributesFctDelegate(control);
            }
            else
            {
                if (log.IsWarnEnabled)
                {
                    log.Warn("No attribute Writer for " + control.GetType().ToString());
                }
            }
        }

        private void WriteSwitchAttributes(EldalorDocControl control)
        {
            // The cast cannot fail when this is called through the map, since the map's key is
            // this exact type.
            EldalorDocSwitch eldalorDocSwitch = (EldalorDocSwitch)control;
            m_xmlWriter.WriteAttributeString("Type", eldalorDocSwitch.SwitchType);
        }

        private void WriteControlModeAttributes(EldalorDocControl control)
        {
            EldalorDocControlMode eldalorDocControlMode = (EldalorDocControlMode)control;
            m_xmlWriter.WriteAttributeString("Type", eldalorDocControlMode.ControlModeType);
            m_xmlWriter.WriteAttributeString("EvaluationType", eldalorDocControlMode.EvaluationType);
        }

        private void WriteDimmerAttributes(EldalorDocControl control)
        {
            EldalorDocDimmer eldalorDocDimmer = (EldalorDocDimmer)control;
            // The range attributes are written before StepWidth, in the same order as for the
            // dimmer knob.
            this.WriteMinMaxAttributes(eldalorDocDimmer);
            m_xmlWriter.WriteAttributeString("StepWidth", eldalorDocDimmer.StepWidth.ToString());
        }

        private void WriteDimmerKnobAttributes(EldalorDocControl control)
        {
            EldalorDocDimmerKnob eldalorDocDimmerKnob = (EldalorDocDimmerKnob)control;
            this.WriteMinMaxAttributes(eldalorDocDimmerKnob);
            m_xmlWriter.WriteAttributeString("StepWidth", eldalorDocDimmerKnob.StepWidth.ToString());
        }

        /// <summary>
        /// The colour control writes only the default range, not MinValue and MaxValue.
        /// </summary>
        private void WriteColourControlAttributes(EldalorDocControl control)
        {
            EldalorDocColourControl eldalorDocColourControl = (EldalorDocColourControl)control;
            this.WriteDefaultMinMaxAttributes(eldalorDocColourControl);
        }

        /// <summary>
        /// The tunable white control writes both pairs: MinValue and MaxValue, then DefaultMinValue
        /// and DefaultMaxValue.
        /// </summary>
        private void WriteTunableWhiteControlAttributes(EldalorDocControl control)
        {
            EldalorDocTunableWhiteControl eldalorDocTWControl = (EldalorDocTunableWhiteControl)control;
            this.WriteMinMaxAttributes(eldalorDocTWControl);
            this.WriteDefaultMinMaxAttributes(eldalorDocTWControl);
        }

        /// <summary>
        /// DefaultDecimalPlaces and DefaultUnit are written as they are; unlike the range values,
        /// neither goes through a culture.
        /// </summary>
        private void WriteWeatherAnalogValueControlAttributes(EldalorDocControl control)
        {
            EldalorDocWeatherAnalogValue eldalorDocWeatherValueControl = (EldalorDocWeatherAnalogValue)control;
            m_xmlWriter.WriteAttributeString("Type", eldalorDocWeatherValueControl.ValueType);
            m_xmlWriter.WriteAttributeString("DefaultDecimalPlaces", eldalorDocWeatherValueControl.DefaultDecimalPlaces);
            m_xmlWriter.WriteAttributeString("DefaultUnit", eldalorDocWeatherValueControl.DefaultUnit);
        }

        /// <summary>
        /// Binary values and placeholders write only their Type.
        /// </summary>
        private void WriteWeatherBinaryValueControlAttributes(EldalorDocControl control)
        {
            EldalorDocWeatherBinaryValue eldalorDocWeatherValueControl = (EldalorDocWeatherBinaryValue)control;
            m_xmlWriter.WriteAttributeString("Type", eldalorDocWeatherValueControl.ValueType);
        }

        private void WriteWeatherPlaceholderAttributes(EldalorDocControl control)
        {
            EldalorDocWeatherPlaceholder eldalorDocWeatherValueControl = (EldalorDocWeatherPlaceholder)control;
            m_xmlWriter.WriteAttributeString("Type", eldalorDocWeatherValueControl.ValueType);
        }

        private void WriteSlatBlindAttributes(EldalorDocControl control)
        {
            EldalorDocSlatBlind eldalorDocSlatBlind = (EldalorDocSlatBlind)control;
            WriteMinMaxAttributes(eldalorDocSlatBlind);
        }

        private void WriteBasicRefValueAttributes(EldalorDocControl control)
        {
            EldalorDocBasicRefValue eldalorDocBasicRefValue = (EldalorDocBasicRefValue)control;
            WriteMinMaxAttributes(eldalorDocBasicRefValue);
        }

        private void WriteMultiReadOnlyAttributes(EldalorDocControl control)
        {
            EldalorDocMultiReadOnly eldalorDocMultiReadOnly = (EldalorDocMultiReadOnly)control;
            WriteMinMaxAttributes(eldalorDocMultiReadOnly);
        }

        private void WriteBlindControlAttributes(EldalorDocControl control)
        {
            EldalorDocBlindControl eldalorDocBlindControl = (EldalorDocBlindControl)control;
            WriteMinMaxAttributes(eldalorDocBlindControl);
        }

        private void WriteBasicRefValueOffsetAttributes(EldalorDocControl control)
        {
            EldalorDocBasicRefValueOffset eldalorDocBasicRefValueOffset = (EldalorDocBasicRefValueOffset)control;
            WriteMinMaxAttributes(eldalorDocBasicRefValueOffset);
            // The offset size is a whole number, which has no decimal separator in any culture;
            // StepSize may have a fraction and is written in the invariant culture.
            m_xmlWriter.WriteAttributeString("SymmetricOffsetSize", eldalorDocBasicRefValueOffset.SymmetricOffsetSize.ToString());
            m_xmlWriter.WriteAttributeString("StepSize", eldalorDocBasicRefValueOffset.StepSize.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The invariant culture keeps the decimal separator a dot, so 0.5 is written as 0.5 and
        /// not as 0,5 under a culture that uses a comma.
        /// </summary>
        private void WriteMinMaxAttributes(IEldalorDocControlWithMinMaxValue controlWthMinMax)
        {
            m_xmlWriter.WriteAttributeString("MinValue", controlWthMinMax.MinValue.ToString(CultureInfo.InvariantCulture));
            m_xmlWriter.WriteAttributeString("MaxValue", controlWthMinMax.MaxValue.ToString(CultureInfo.InvariantCulture));
        }

        private void WriteDefaultMinMaxAttributes(IEldalorDocControlWithDefaultMinMaxValue controlWithDefaultMinMax)
        {
            m_xmlWriter.WriteAttributeString("DefaultMinValue", controlWithDefaultMinMax.DefaultMinValue.ToString(CultureInfo.InvariantCulture));
            m_xmlWriter.WriteAttributeString("DefaultMaxValue", controlWithDefaultMinMax.DefaultMaxValue.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The element is written even when there are no states, and each child is cast to
        /// EldalorDocCtrlDisplayState.
        /// </summary>
        private void WriteCtrlDisplayStates(EldalorDocCtrlDisplayStates eldalorDocCtrlDisplayStates)
        {
            m_xmlWriter.WriteStartElement("CtrlDisplayStates", m_ns);
            foreach (EldalorDocCtrlDisplayState eldalorDocCtrlDisplayState in eldalorDocCtrlDisplayStates.Children)
            {
                WriteCtrlDisplayState(eldalorDocCtrlDisplayState);
            }
            m_xmlWriter.WriteEndElement();
        }

        private void WriteCtrlDisplayState(EldalorDocCtrlDisplayState state)
        {
            m_xmlWriter.WriteStartElement("CtrlDisplayState", m_ns);
            m_xmlWriter.WriteAttributeString("Name", state.Name);

            foreach (EldalorDocCtrlDisplayElement displayElement in state.Children)
            {
                WriteCtrlDisplayElement(displayElement);
            }
            m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// With no display block, the element holds only its Name attribute.
        /// </summary>
        private void WriteCtrlDisplayElement(EldalorDocCtrlDisplayElement element)
        {
            m_xmlWriter.WriteStartElement("CtrlDisplayElement", m_ns);
            m_xmlWriter.WriteAttributeString("Name", element.Name);

            if (element.DisplayBlock != null)
            {
                WriteDisplayBlock(element.DisplayBlock);
            }

            m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// The exact types are compared, so a subclass or any other block type writes nothing and
        /// the display element stays empty.
        /// </summary>
        private void WriteDisplayBlock(EldalorDocBase eldalorDocDisplayBlock)
        {
            if (eldalorDocDisplayBlock.GetType() == typeof(EldalorDocTextBlock))
            {
                WriteTextBlock((EldalorDocTextBlock)eldalorDocDisplayBlock);
            }
            else if (eldalorDocDisplayBlock.GetType() == typeof(EldalorDocImageBlock))
            {
                WriteImageBlock((EldalorDocImageBlock)eldalorDocDisplayBlock);
            }
        }

        /// <summary>
        /// An empty Text leaves out the attribute, while Color is written in every case.
        /// </summary>
        private void WriteTextBlock(EldalorDocTextBlock eldalorDocTextBlock)
        {
            m_xmlWriter.WriteStartElement("TextBlock", m_ns);
            if (eldalorDocTextBlock.Text != "")
            {
                m_xmlWriter.WriteAttributeString("Text", eldalorDocTextBlock.Text);
            }
            m_xmlWriter.WriteAttributeString("Color", eldalorDocTextBlock.Color);
            m_xmlWriter.WriteEndElement();
        }

        private void WriteImageBlock(EldalorDocImageBlock eldalorDocImageBlock)
        {
            m_xmlWriter.WriteStartElement("ImageBlock", m_ns);
            m_xmlWriter.WriteAttributeString("Source", eldalorDocImageBlock.Source);
            m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// The Connections element is always written. It stays empty for a null control or one that
        /// is not connected.
        /// </summary>
        private void WriteConnections(EldalorDocControl control)
        {
            m_xmlWriter.WriteStartElement("Connections", m_ns);

            if (control != null && control.IsConnected)
            {
                foreach (EldalorDocConnection connection in control.Connections.Children)
                {
                    this.WriteConnection(connection.Name);
                }
            }
            m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// This is shared by channels and controls, so both produce the same Connection form with
        /// only a Name.
        /// </summary>
        private void WriteConnection(string connectionName)
        {
            m_xmlWriter.WriteStartElement("Connection", m_ns);
            m_xmlWriter.WriteAttributeString("Name", connectionName);
            m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// The stored string is parsed by EldalorDocXml.ReadDateFromStringOrNow and written again
        /// as a DateTime, so the file never holds the raw stored text.
        /// </summary>
        private void WriteDateAttribute(string name, string dateString)
        {
            DateTime date = EldalorDocXml.ReadDateFromStringOrNow(dateString);
            // Every date is written in the same fixed format taken from EldalorDocXml.
            string writeDateTime = date.ToString(EldalorDocXml.s_WriteDateTimeFormat);

            m_xmlWriter.WriteAttributeString(name, writeDateTime);
        }

        /// <summary>
        /// The sheet's parts are written in a fixed order: header, function configurations,
        /// favourites, footer.
        /// </summary>
        private void WriteSheetConfiguration()
        {
            m_xmlWriter.WriteStartElement("SheetConfiguration", m_ns);
            WriteHeader(m_docProject.SheetConfiguartion.Header);
            WriteFunctions(m_docProject.SheetConfiguartion.Functions);
            WriteFavourites(m_docProject.SheetConfiguartion.Favourites);
            WriteFooter(m_docProject.SheetConfiguartion.Footer);
            m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Unlike the chart list, this wrapper is written without a null check.
        /// </summary>
        private void WriteTimeSwitches(EldalorDocTimeSwitches eldalorDocTimeSwitches)
        {
            m_xmlWriter.WriteStartElement("TimeSwitchControls", m_ns);
            WriteControls(eldalorDocTimeSwitches);
            m_xmlWriter.WriteEndElement();
        }

        private void WriteStoreScenes(EldalorDocStoreScenes eldalorDocStoreScenes)
        {
            m_xmlWriter.WriteStartElement("StoreSceneControls", m_ns);
            WriteControls(eldalorDocStoreScenes);
            m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// The weather container is written like any control list, and its children go through the
        /// same type-to-writer map.
        /// </summary>
        private void WriteWeatherValues(EldalorDocWeatherValues weatherValues)
        {
            m_xmlWriter.WriteStartElement("WeatherValues", m_ns);
            WriteControls(weatherValues);
            m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// The three footer sections are always written, in the order left, centre, right.
        /// </summary>
        private void WriteFooter(EldalorDocFooter eldalorDocFooter)
        {
            m_xmlWriter.WriteStartElement("Footer", m_ns);
            WriteLeftFooter(eldalorDocFooter.LeftQuickLinks);
            WriteCenterFooter(eldalorDocFooter.CenterQuickLinks);
            WriteRightFooter(eldalorDocFooter.RightQuickLinks);
            m_xmlWriter.WriteEndElement();
        }

        private void WriteLeftFooter(EldalorDocQuickLinks eldalorDocQuickLinks)
        {
            m_xmlWriter.WriteStartElement("FooterLeft", m_ns);
            WriteQuickLinks(eldalorDocQuickLinks);
            m_xmlWriter.WriteEndElement();
        }

        private void WriteCenterFooter(EldalorDocQuickLinks eldalorDocQuickLinks)
        {
            m_xmlWriter.WriteStartElement("FooterCenter", m_ns);
            WriteQuickLinks(eldalorDocQuickLinks);
            m_xmlWriter.WriteEndElement();
        }

        private void WriteRightFooter(EldalorDocQuickLinks eldalorDocQuickLinks)
        {
            m_xmlWriter.WriteStartElement("FooterRight", m_ns);
            WriteQuickLinks(eldalorDocQuickLinks);
            m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Quick links are saved under a Controls element, and each child is cast to
        /// EldalorDocQuickLink.
        /// </summary>
        private void WriteQuickLinks(EldalorDocContainer ctrlsContainer)
        {
            m_xmlWriter.WriteStartElement("Controls", m_ns);
            foreach (EldalorDocQuickLink quickLink in ctrlsContainer.Children)
            {
                this.WriteQuickLink(quickLink);
            }
            m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Type decides which attributes follow. Sheet writes Type and Name; Function writes Type,
        /// Name and FctType; any other type writes Type only.
        /// </summary>
        private void WriteQuickLink(EldalorDocQuickLink quickLink)
        {
            m_xmlWriter.WriteStartElement("QuickLink", m_ns);
            m_xmlWriter.WriteAttributeString("Type", quickLink.Type);
            if (quickLink.Type == "Sheet" || quickLink.Type == "Function")
            {
                m_xmlWriter.WriteAttributeString("Name", quickLink.Name);
            }
            if (quickLink.Type == "Function")
            {
                m_xmlWriter.WriteAttributeString("FctType", quickLink.Function);
            }
            WriteCtrlDisplayStates(quickLink.CtrlDisplayStates);
            m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Each flag is written through XmlConvert as true or false.
        /// </summary>
        private void WriteHeader(EldalorDocHeader eldalorDocHeader)
        {
            m_xmlWriter.WriteStartElement("Header", m_ns);
            m_xmlWriter.WriteAttributeString("BackButton", XmlConvert.ToString(eldalorDocHeader.IsBackButtonSelected));
            m_xmlWriter.WriteAttributeString("BackButtonLabel", eldalorDocHeader.BackButtonLabel);
            m_xmlWriter.WriteAttributeString("ShowDate", XmlConvert.ToString(eldalorDocHeader.IsShowDateSelected));
            m_xmlWriter.WriteAttributeString("ShowTime", XmlConvert.ToString(eldalorDocHeader.IsShowTimeSelected));
            m_xmlWriter.WriteEndElement();
        }

        private void WriteFavourites(EldalorDocFavourites eldalorDocFavourites)
        {
            m_xmlWriter.WriteStartElement("Favourites", m_ns);
            m_xmlWriter.WriteAttributeString("Name", eldalorDocFavourites.Name);
            WriteControls(eldalorDocFavourites);
            m_xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Each child is cast to EldalorDocFunction, and each one is written with its name, its
        /// type and its display states.
        /// </summary>
        private void WriteFunctions(EldalorDocFunctions functions)
        {
            m_xmlWriter.WriteStartElement("FunctionConfs", m_ns);

            foreach (EldalorDocFunction eldalorDocFunction in functions.Children)
            {
                WriteFunction(eldalorDocFunction);
            }

            m_xmlWriter.WriteEndElement();
        }

        private void WriteFunction(EldalorDocFunction function)
        {
            m_xmlWriter.WriteStartElement("FunctionConf", m_ns);
            m_xmlWriter.WriteAttributeString("Name", function.Name);
            m_xmlWriter.WriteAttributeString("Type", function.Type);

            WriteCtrlDisplayStates(function.CtrlDisplayStates);

            m_xmlWriter.WriteEndElement();
        }

        private string m_filePath;
        private EldalorDocProject m_docProject;
        private XmlWriterSettings m_xmlWriterSettings;
        private string m_ns;
        /// <summary>
        /// The writer is set only inside WriteDocument's using block and is disposed when that
        /// block ends, so the Write methods must not run outside it.
        /// </summary>
        private XmlWriter m_xmlWriter;
    }
}
