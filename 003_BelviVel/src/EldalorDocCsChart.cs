/*
 * Models a chart control with four connection slots, each pairing a colour string with an optional
 * connection whose name is read and written through its own property. The constructor stores four
 * colours and allocates a four-slot TempConnections array. The name setters create, rename or drop
 * the connection in their slot. UpdateTempConnections refills all slots from the children of the
 * inherited Connections container. The static defaults stay readable after the current colours
 * change, and Accept hands the chart to the visitor's Visit overload for this type.
 */
using System;


namespace BelviVel
{
	/// <summary>EldalorDocCsChart represents a chart
	/// </summary>
	[global::System.Serializable]
	public class EldalorDocCsChart : EldalorDocControl
	{
        private static readonly string s_Conn_1_StrColor = "#A528A5";
        private static readonly string s_Conn_2_StrColor = "#00CCFF";
        private static readonly string s_Conn_3_StrColor = "#FF9900";
        private static readonly string s_Conn_4_StrColor = "#5AD75A";
		#region constructors
        /// <summary>
        /// Chains to the full constructor with an empty name, no parent and the four static default
        /// colours.
        /// </summary>
        public EldalorDocCsChart() : this(string.Empty, null, s_Conn_1_StrColor, s_Conn_2_StrColor, s_Conn_3_StrColor, s_Conn_4_StrColor)
		{
		}

        public EldalorDocCsChart(string name, EldalorDocBase parent, string con1StrColor, string con2StrColor, string con3StrColor, string con4StrColor) : base(name, parent)
        {
            this.FirstConnStrColor = con1StrColor;
            this.SecondConnStrColor = con2StrColor;
            this.ThirdConnStrColor = con3StrColor;
            this.FourthConnStrColor = con4StrColor;
            // The four slots line up with indices 0 to 3 used by the name properties; their
            // setters index the array directly, so it must keep at least four entries.
            this.TempConnections = new EldalorDocBase[4];
        }

		#endregion
		

        /// <summary>
        /// These return the static defaults, so they stay the same when FirstConnStrColor and the
        /// other current colours are reassigned.
        /// </summary>
        public string FirstDefaultConnStrColor
        {
            get { return s_Conn_1_StrColor; }
        }

        public string SecondDefaultConnStrColor
        {
            get { return s_Conn_2_StrColor; }
        }

        public string ThirdDefaultConnStrColor
        {
            get { return s_Conn_3_StrColor; }
        }

        public string FourthDefaultConnStrColor
        {
            get { return s_Conn_4_StrColor; }
        }

        public string FirstConnStrColor
        {
            get;
            set;
        }

        public string SecondConnStrColor
        {
            get;
            set;
        }

        public string ThirdConnStrColor
        {
            get;
            set;
        }

        public string FourthConnStrColor
        {
            get;
            set;
        }

        public string FirstConnectionName
        {
            get {
                // An empty string, never null, comes back when the array is too short or the slot
                // holds no connection.
                if (this.TempConnections.Length < 1 || this.TempConnections[0] == null){
                    return string.Empty;
                }
                return this.TempConnections[0].Name;
            }

            // On an empty slot any value creates a new connection, even an empty one; on an
            // occupied slot a null or empty value clears the slot, and any other value renames the
            // existing connection.
            set {
                if (this.TempConnections[0] == null){
                    this.TempConnections[0] = new EldalorDocConnection(value, this);
                }
                else{
                    if (string.IsNullOrEmpty(value)){
                        this.TempConnections[0] = null;
                        return;
                    }
                    this.TempConnections[0].Name = value ;
                }                
            }
        }

        public string SecondConnectionName
        {
            get {
                if (this.TempConnections.Length < 2 || this.TempConnections[1] == null){
                    return string.Empty;
                }
                return this.TempConnections[1].Name;
            }

            set {
                if (this.TempConnections[1] == null){
                    this.TempConnections[1] = new EldalorDocConnection(value, this);
                }
                else{
                    if (string.IsNullOrEmpty(value)){
                        this.TempConnections[1] = null;
                        return;
                    }
                    this.TempConnections[1].Name = value;
                }                
            }
        }

        public string ThirdConnectionName
        {
            get {
                if (this.TempConnections.Length < 3 || this.TempConnections[2] == null){
                    return string.Empty;
                }
                return this.TempConnections[2].Name;
            }

            set {
                if (this.TempConnections[2] == null){
                    this.TempConnections[2] = new EldalorDocConnection(value, this);
                }
                else{
                    if (string.IsNullOrEmpty(value)){
                        this.TempConnections[2] = null;
                        return;
                    }
                    this.TempConnections[2].Name = value;
                }                
            }
        }

        public string FourthConnectionName
        {
            get {
                // This check uses != 4 rather than < 4, so an array longer than four slots also
                // reads as empty here.
                if (this.TempConnections.Length != 4 || this.TempConnections[3] == null){
                    return string.Empty;
                }
                return this.TempConnections[3].Name;
            }
            set {
                if (this.TempConnections[3] == null){
                    this.TempConnections[3] = new EldalorDocConnection(value, this);
                }
                else{
                    if (string.IsNullOrEmpty(value)){
                        this.TempConnections[3] = null;
                        return;
                    }
                    this.TempConnections[3].Name = value;
                }                
            }
        }

        /// <summary>
        /// The setters store EldalorDocConnection objects here, and UpdateTempConnections copies in
        /// children of Connections.
        /// </summary>
        public EldalorDocBase[] TempConnections {get; set;}
        
        #region Visitor Pattern
        public override R Accept<R> (EldalorDocVisitor<R> visitor)
		{
			return visitor.Visit (this);
		}
		#endregion

        #region TempConnections
        public void UpdateTempConnections()
        {
            for (int i = 0; i < this.TempConnections.Length; i++)
            {
                // Slot i takes the child at index i when at least i+1 children exist, otherwise
                // null; with two children, slots 0 and 1 are filled and slots 2 and 3 are cleared,
                // overwriting names set earlier.
                this.TempConnections[i] = (this.Connections.Children.Count >= i + 1) ? this.Connections.Children[i] : null;
            }
        }
        #endregion
	}
}
