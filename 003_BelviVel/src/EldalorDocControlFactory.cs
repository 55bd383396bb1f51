/*
 * Maps the control names used in the XML to control classes and back, through one process-wide
 * instance. The private constructor registers each pair once, filling a name set and two
 * dictionaries in step, so a lookup in either direction finds the same pairing. Create builds a
 * control from a name by reflection, and GetXmlNameForControl turns a control back into its name.
 * Unknown input is logged as a warning and yields null instead of an exception.
 */
using System;
using System.Collections.Generic;
using log4net;

namespace BelviVel
{
    public class EldalorDocControlFactory
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(EldalorDocControlFactory));
        /// <summary>
        /// Built when the type is first used, so all registrations are complete before Instance
        /// returns.
        /// </summary>
        private static readonly EldalorDocControlFactory s_Instance = new EldalorDocControlFactory();

        public static EldalorDocControlFactory Instance => s_Instance;

        /// <summary>
        /// Holds every registered name; it is filled only by AddControlNameAndType.
        /// </summary>
        public HashSet<string> ControlNames { get; private set; }

        private Dictionary<string, Type> m_StringToControlType = new Dictionary<string, Type>();
        private Dictionary<Type, string> m_ControlTypeToString = new Dictionary<Type, string>();

        private EldalorDocControlFactory()
        {
            ControlNames = new HashSet<string>();
            AddControlNameAndType("SwitchControl", typeof(EldalorDocSwitch));
            AddControlNameAndType("RoomTempModeControl", typeof(EldalorDocControlMode));
            AddControlNameAndType("DimmerControl", typeof(EldalorDocDimmer));
            AddControlNameAndType("SlatControl", typeof(EldalorDocSlatBlind));
            AddControlNameAndType("BasicSetPointControl", typeof(EldalorDocBasicRefValue));
            AddControlNameAndType("MultiReadControl", typeof(EldalorDocMultiReadOnly));
            AddControlNameAndType("BlindControl", typeof(EldalorDocBlindControl));
            AddControlNameAndType("BasicSetPointShiftControl", typeof(EldalorDocBasicRefValueOffset));
            AddControlNameAndType("BinaryDisplayControl", typeof(EldalorDocBinaryDisplay));
            AddControlNameAndType("TimeSwitchControl", typeof(EldalorDocTimeSwitch));
            AddControlNameAndType("CsChartControl", typeof(EldalorDocCsChart));
            AddControlNameAndType("ColourControl", typeof(EldalorDocColourControl));
            AddControlNameAndType("TunableWhiteControl", typeof(EldalorDocTunableWhiteControl));

            AddControlNameAndType("DimmerKnobControl", typeof(EldalorDocDimmerKnob));
            AddControlNameAndType("AnalogKnobControl", typeof(EldalorDocAnalogKnob));
            AddControlNameAndType("StoreSceneControl", typeof(EldalorDocStoreScene));

            AddControlNameAndType("WeatherAnalogValueControl", typeof(EldalorDocWeatherAnalogValue));
            AddControlNameAndType("WeatherBinaryValueControl", typeof(EldalorDocWeatherBinaryValue));
            AddControlNameAndType("WeatherPlaceholder", typeof(EldalorDocWeatherPlaceholder));
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated key, so each name and each type
        /// can be registered only once; one type under two names would fail.
        /// </summary>
        private void AddControlNameAndType(string name, Type type)
        {
            ControlNames.Add(name);
            m_StringToControlType.Add(name, type);
            m_ControlTypeToString.Add(type, name);
        }

        public EldalorDocControl Create(string xmlName)
        {
            EldalorDocControl control = null;

            Type type;
            if (m_StringToControlType.TryGetValue(xmlName, out type))
            {
                // Activator.CreateInstance needs a public parameterless constructor on the
                // registered type; the as cast yields null if the created object is not an
                // EldalorDocControl.
                control = Activator.CreateInstance(type) as EldalorDocControl;
            }
            else
            {
                if (log.IsWarnEnabled)
                {
                    log.Warn("Unknown Control type: " + xmlName);
                }
            }

            // Null for an unknown name, so callers must check the result before use.
            return control;
        }

        public string GetXmlNameForControl(EldalorDocControl control)
        {
            if (control == null)
            {
                return string.Empty;
            }

            string name = null;
            // The lookup uses the exact runtime type, so a subclass of a registered control is not
            // found; on a miss TryGetValue leaves name null and null is returned, unlike the empty
            // string returned for a null control.
            if (!m_ControlTypeToString.TryGetValue(control.GetType(), out name))
            {
                if (log.IsWarnEnabled)
                {
                    log.Warn("Unknown Control type: " + control.GetType().ToString());
                }
            }
            return name;
        }
    }
}
