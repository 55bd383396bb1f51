#region Using Directives

using System;

#endregion

namespace BelviVel {
    /// <summary>
    /// Lets the connection be saved with the rest of the document.
    /// </summary>
    [Serializable()]
    public class EldalorDocConnection : EldalorDocBase {
        #region Construction and Destruction

        /// <summary>
        /// Unnamed and without a parent node.
        /// </summary>
        public EldalorDocConnection() : base("", null) { }
        public EldalorDocConnection(string name, EldalorDocBase parent) : base(name, parent) { }

        #endregion
    }
}
