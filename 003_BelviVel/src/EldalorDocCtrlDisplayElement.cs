/*
 * Models one element of a display state that holds a single display block, either an image block
 * or a text block. CreateChild builds the block from a type name and stores it in DisplayBlock, so
 * the element reflects the most recently created block.
 */
using System;
using log4net;

namespace BelviVel
{
    [Serializable()]
    internal class EldalorDocCtrlDisplayElement : EldalorDocBase
    {
        /// <summary>
        /// Holds at most one block, and each successful CreateChild replaces it, dropping any
        /// earlier block. It stays null until the first successful call.
        /// </summary>
        public EldalorDocBase DisplayBlock { get; set; }

        /// <summary>
        /// The parent must be a display state, which narrows the base constructor's more general
        /// parent type.
        /// </summary>
        public EldalorDocCtrlDisplayElement(string name, EldalorDocCtrlDisplayState parent)
            :base(name, parent)
        { }

        /// <summary>
        /// Matches blockType against the short class name, ordinal and case-sensitive, so
        /// "EldalorDocTextBlock" matches but a namespace-qualified name does not. Unknown names return
        /// null and keep the current block; a null blockType throws. The name argument is unused.
        /// </summary>
        public override EldalorDocBase CreateChild(string name, string blockType)
        {
            if (blockType.Equals(typeof(EldalorDocImageBlock).Name))
            {
                // A new instance is built on every call, even when the current block is already an
                // image block.
                DisplayBlock = new EldalorDocImageBlock();
                return DisplayBlock;
            }
            if (blockType.Equals(typeof(EldalorDocTextBlock).Name))
            {
                DisplayBlock = new EldalorDocTextBlock();
                return DisplayBlock;
            }
            // Reached for any other type name, with DisplayBlock left untouched, so the caller has
            // to check the result for null.
            return null;
        }

        public override EldalorDocProject Project { get { throw new NotImplementedException(); } }
        public override void Add(EldalorDocBase eldalorDoc){throw new NotImplementedException();}
        public override void InsertAt(int index, EldalorDocBase eldalorDoc) { throw new NotImplementedException(); }
        public override void Remove(EldalorDocBase eldalorDoc) { throw new NotImplementedException(); }
        public override void RemoveByGuid(Guid guid){throw new NotImplementedException();}
        public override EldalorDocBase FindByGuid(Guid guid) { throw new NotImplementedException(); }
        public override EldalorDocBase FindByName(string name) { throw new NotImplementedException(); }
        public override EldalorDocBase CreateChild(string name) { throw new NotImplementedException(); }
        public override R Accept <R> (EldalorDocVisitor <R > visitor) { throw new NotImplementedException(); }
        public override int GetPosition(){throw new NotImplementedException();}
    }
}
