/*
 * Holds a channel's number, the connection name that occupies it and an active flag. A new channel
 * starts free and active, with no name and no parent. It takes its project from whatever parent is
 * set later, and it rejects every child or visitor operation.
 */
using System;

namespace BelviVel
{
    /// <summary>
    /// One numbered channel of a generic connection; a control occupies it by its connection
    /// name. A leaf element, so child operations throw NotImplementedException.
    /// </summary>
    [Serializable]
    public class EldalorDocChannel : EldalorDocBase
    {
        /// <summary>
        /// The number is fixed by the constructor.
        /// </summary>
        public int Number { get; private set; }
        public string ConnectionName { get; set; }
        public bool Active { get; set; }

        /// <summary>
        /// Free while no connection name is set.
        /// </summary>
        public bool IsFree { get { return string.IsNullOrEmpty(ConnectionName); } }

        public EldalorDocChannel(int number) : base(string.Empty, null)
        {
            Number = number;
            // The name starts as empty rather than null so that IsFree is true. Setting it back to
            // empty or null frees the channel again.
            ConnectionName = string.Empty;
            Active = true;
        }

        /// <summary>
        /// This is null while no parent is set, as right after construction.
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
        /// <summary>
        /// A visitor that calls Accept on a channel gets NotImplementedException.
        /// </summary>
        public override R Accept<R>(EldalorDocVisitor<R> visitor) { throw new NotImplementedException(); }
        /// <summary>
        /// EldalorDocOp.Init catches this exception, so an operation on a channel keeps its current
        /// Position but still takes the project.
        /// </summary>
        public override int GetPosition() { throw new NotImplementedException(); }
    }
}
