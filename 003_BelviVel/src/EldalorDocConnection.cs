/*
 * Defines a document-tree node that resolves its project by delegating to its parent, and is
 * marked for runtime serialization.
 */
#region Using Directives

using System;

#endregion

namespace BelviVel {
    /// <summary>
    /// Fields inherited from EldalorDocBase are serialized with it only if that base class is also
    /// marked serializable.
    /// </summary>
    [Serializable()]
    public class EldalorDocConnection : EldalorDocBase {
        #region Construction and Destruction

        /// <summary>
        /// Passes an empty name and a null parent, so Project on such an instance returns null.
        /// </summary>
        public EldalorDocConnection() : base("", null) { }
        public EldalorDocConnection(string name, EldalorDocBase parent) : base(name, parent) { }

        #endregion

        /// <summary>
        /// Delegates upward, so the parent's own Project override decides the result; a node
        /// without a parent yields null instead of throwing.
        /// </summary>
        public override EldalorDocProject Project { get { return Parent != null ? Parent.Project : null; } }
        public override void Add(EldalorDocBase eldalorDoc) { throw new NotImplementedException(); }
        public override void InsertAt(int index, EldalorDocBase eldalorDoc) { throw new NotImplementedException(); }
        public override void Remove(EldalorDocBase eldalorDoc) { throw new NotImplementedException(); }
        public override void RemoveByGuid(Guid guid) { throw new NotImplementedException(); }
        public override EldalorDocBase FindByGuid(Guid guid) { throw new NotImplementedException(); }
        public override EldalorDocBase FindByName(string name) { throw new NotImplementedException(); }
        public override EldalorDocBase CreateChild(string name) { throw new NotImplementedException(); }
        public override EldalorDocBase CreateChild(string ctrlXmlToken, string name) { throw new NotImplementedException(); }
        public override R Accept<R>(EldalorDocVisitor<R> visitor) { throw new NotImplementedException(); }
        public override int GetPosition() { throw new NotImplementedException(); }
    }
}
