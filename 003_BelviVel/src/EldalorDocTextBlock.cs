/*
 * Holds a text and a colour string as a leaf of the document tree. Its name and optional parent go
 * to the base, and the text starts empty. Every tree operation throws NotImplementedException,
 * including Project, visiting and position, so code that walks the tree has to stop before it
 * reaches a text block.
 */
using System;

namespace BelviVel
{
    /// <summary>
    /// Text with a colour inside a control display element; a leaf element, so child operations
    /// throw NotImplementedException.
    /// </summary>
    [Serializable]
    public class EldalorDocTextBlock : EldalorDocBase
    {
        public string Text { get; set; }
        public string Color { get; set; }

        /// <summary>
        /// Both the name and the parent are unset here: the name is empty and the parent is null.
        /// </summary>
        public EldalorDocTextBlock() : this(string.Empty, null)
        {
        }

        public EldalorDocTextBlock(string name, EldalorDocBase parent) : base(name, parent)
        {
            // Text starts as an empty string, not null. Color is left null until it is assigned.
            Text = string.Empty;
        }

        /// <summary>
        /// A text block cannot report its project, so a caller that climbs from an element up to
        /// the project must not start from here.
        /// </summary>
        public override EldalorDocProject Project { get { throw new NotImplementedException(); } }
        public override void Add(EldalorDocBase eldalorDoc) { throw new NotImplementedException(); }
        public override void InsertAt(int index, EldalorDocBase eldalorDoc) { throw new NotImplementedException(); }
        public override void Remove(EldalorDocBase eldalorDoc) { throw new NotImplementedException(); }
        public override void RemoveByGuid(Guid guid) { throw new NotImplementedException(); }
        public override EldalorDocBase FindByGuid(Guid guid) { throw new NotImplementedException(); }
        public override EldalorDocBase FindByName(string name) { throw new NotImplementedException(); }
        public override EldalorDocBase CreateChild(string name) { throw new NotImplementedException(); }
        public override EldalorDocBase CreateChild(string ctrlXmlToken, string name) { throw new NotImplementedException(); }
        /// <summary>
        /// A visitor that descends through display elements throws here unless it stops at text
        /// blocks.
        /// </summary>
        public override R Accept<R>(EldalorDocVisitor<R> visitor) { throw new NotImplementedException(); }
        public override int GetPosition() { throw new NotImplementedException(); }
    }
}
