namespace BelviVel {
    /// <summary>
    /// most generic version of all binary GUI elements
    /// (can trigger value sets and can show status)
    /// </summary>
    [System.Serializable()]
    public class EldalorDocBinaryDisplay : EldalorDocBinaryControl {
        /// <summary>
        /// Default state names used when the caller gives none.
        /// </summary>
        private static readonly string s_CtrlDisplayStateOn = "on";
        private static readonly string s_CtrlDisplayStateOff = "off";

        public EldalorDocBinaryDisplay() : this("", null) {			
		}

        public EldalorDocBinaryDisplay(string name, EldalorDocBase parent)
            : this(name, s_CtrlDisplayStateOn, s_CtrlDisplayStateOff, parent) {			
		}

		public EldalorDocBinaryDisplay(string name, string ctrlDisplayStateNameOn, string ctrlDisplayStateNameOff, EldalorDocBase parent)
			: base(name, ctrlDisplayStateNameOn, ctrlDisplayStateNameOff, parent) {			
		}

        public override R Accept<R>(EldalorDocVisitor<R> visitor) {
            return visitor.Visit(this);
        }
    }
}
