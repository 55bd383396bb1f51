/*
 * Base for interactive controls in the document tree. On top of the display states from
 * EldalorDocControlBase, it adds a common state with a label text block behind TextColor, and a
 * list of connections whose first entry is read and written as ConnectionName. It also keeps two
 * sorted runtime dictionaries for time-switch and store-scene channels. The base constructor
 * creates CtrlDisplayStates before Init adds the common state, and derived constructors add their
 * own states after it. Static helpers convert between System.Drawing colours and the #RRGGBB
 * strings stored in text blocks.
 */
using System;
using System.Collections.Generic;

namespace BelviVel
{
    /// <summary>
    /// class of the visualization graph representation in the EldalorNavigator document model(DOM) that represents control elements
    /// </summary>
    [System.Serializable()]
    public class EldalorDocControl : EldalorDocControlBase
    {
        /// <summary>
        /// These strings equal the names of the two runtime dictionary properties below.
        /// </summary>
        public const string RUNTIME_CHN_CON_TIMESWITCH_PROP_NAME = "RuntimeChannelConnections_TimeSwitch";
        public const string RUNTIME_CHN_CON_STORESCENE_PROP_NAME = "RuntimeChannelConnections_StoreScene";

        public string TextColor
        {
            get { return m_CommonLabelTextBlock.Color; }
            set { m_CommonLabelTextBlock.Color = value; }
        }
        public EldalorDocConnections Connections { get; set; }
        public IDictionary<string, int> RuntimeChannelConnections_TimeSwitch { get; private set; }
        public IDictionary<string, int> RuntimeChannelConnections_StoreScene { get; private set; }

        /// <summary>
        /// True as soon as one connection child is non-null and has a non-empty Name; an empty list
        /// gives false.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                bool connected = false;
                foreach (EldalorDocBase con in Connections.Children)
                {
                    if (con != null && !string.IsNullOrEmpty(con.Name))
                    {
                        connected = true;
                        break;
                    }
                }
                return connected;
            }
        }

        /// <summary>
        /// Only the first connection counts; the result is an empty string when there is none or it
        /// is null.
        /// </summary>
        public string ConnectionName
        {
            get
            {
                string consName = "";

                if (Connections.Children.Count > 0 && Connections.Children[0] != null)
                {
                    consName = Connections.Children[0].Name;
                }

                return consName;
            }
            // Creates the first connection on demand and otherwise renames it, so repeated sets
            // never add a second entry.
            set
            {
                if (Connections.Children.Count == 0)
                {
                    Connections.Add(new EldalorDocConnection(value, this));
                }
                else
                {
                    Connections.Children[0].Name = value;
                }
            }
        }

        /// <summary>
        /// Controls that must translate the connection name before it goes on a generic channel
        /// override this; here the name passes through unchanged.
        /// </summary>
        public virtual string ConnectionNameForGenericConnectionChannel { get { return ConnectionName; } }

        public int ValueFontSize { get; set; }
        public bool Force4uHeightForAllInGroup { get; set; }
        public bool RequestSliderActivation { get; set; }

        public EldalorDocControl(String name, EldalorDocBase parent)
            : base(name, parent)
        {
            Connections = new EldalorDocConnections(this);
            Init();

        }

        private void Init()
        {
            // Both dictionaries order their keys with the shared comparer, so keys sort by the
            // number in their second word.
            RuntimeChannelConnections_TimeSwitch = new SortedDictionary<string, int>(RuntimeChannelConnectionComparer.Instance);
            RuntimeChannelConnections_StoreScene = new SortedDictionary<string, int>(RuntimeChannelConnectionComparer.Instance);

            EldalorDocCtrlDisplayState docDisplayState = CtrlDisplayStates.CreateChild(s_CtrlDisplayStateCommon) as EldalorDocCtrlDisplayState;
            EldalorDocCtrlDisplayElement docDisplayElement = docDisplayState.CreateChild(s_CtrlDisplayElementLabel) as EldalorDocCtrlDisplayElement;
            m_CommonLabelTextBlock = docDisplayElement.CreateChild("", typeof(EldalorDocTextBlock).Name) as EldalorDocTextBlock;
            ValueFontSize = 16;
            Force4uHeightForAllInGroup = false;
            RequestSliderActivation = true;
        }

        public override R Accept<R>(EldalorDocVisitor<R> visitor)
        {
            throw new System.NotImplementedException();
        }

        #region statics
        /// <summary>
        /// Formats only R, G and B as two-digit hex and drops alpha; RGB 202, 88, 38 becomes
        /// #CA5826.
        /// </summary>
        public static string ToColorString(System.Drawing.Color color)
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }

        /// <summary>
        /// Reverses ToColorString for #RRGGBB strings, parsing them with ColorTranslator.FromHtml.
        /// </summary>
        public static System.Drawing.Color ToColor(string color)
        {
            return System.Drawing.ColorTranslator.FromHtml(color);
        }
        #endregion

        private EldalorDocTextBlock m_CommonLabelTextBlock;

        public virtual System.Drawing.Color GetDefaultValueColor() { return s_DefaultValueColor; }
        private static System.Drawing.Color s_DefaultValueColor = System.Drawing.Color.White;

        /// <summary>
        /// Empties both runtime maps but leaves Connections untouched.
        /// </summary>
        public void ClearRuntimeChannelConnections()
        {
            RuntimeChannelConnections_TimeSwitch.Clear();
            RuntimeChannelConnections_StoreScene.Clear();
        }

        [System.Serializable]
        private sealed class RuntimeChannelConnectionComparer : IComparer<string>
        {
            private RuntimeChannelConnectionComparer() { }
            /// <summary>
            /// Single shared instance; the private constructor stops any other from being made.
            /// </summary>
            public static RuntimeChannelConnectionComparer Instance { get { return s_Instance; } }
            /// <summary>
            /// Keys with fewer than two words sort before all others, by their text; keys with equal
            /// numbers compare equal, so the dictionary treats them as the same key. A non-numeric
            /// second word throws FormatException.
            /// </summary>
            public int Compare(string x, string y)
            {
                var xx = x.Split(' ');
                var yy = y.Split(' ');
                if (xx.Length < 2 || yy.Length < 2)
                {
                    return (xx.Length < 2 && yy.Length < 2) ? string.CompareOrdinal(x, y) : (xx.Length < 2 ? -1 : 1);
                }
                // Compares numbers, not text: "x 10" against "x 9" gives 10 - 9 = 1, so "x 9"
                // sorts first even though text order would put "x 10" first.
                return System.Convert.ToInt32(xx[1]) - System.Convert.ToInt32(yy[1]);
            }
            private static readonly RuntimeChannelConnectionComparer s_Instance = new RuntimeChannelConnectionComparer();
        }

        /// <summary>
        /// The cast in the foreach throws if a child is not a EldalorDocConnection; null children are
        /// skipped.
        /// </summary>
        public System.Collections.IEnumerable GetEldalorDocConnections()
        {
            foreach (EldalorDocConnection con in Connections.Children)
            {
                if(con != null)
                {
                    yield return con;
                }
            }
        }
    }
}
