/*
 * Abstract root of the document tree. Every node carries a GUID identity, a Name and a Parent
 * link, and subclasses supply the tree operations: add, insert, remove, find and create child,
 * plus visitor dispatch, position and the owning project. StrGUID exposes the same identity as
 * text. Both clone methods copy through a BinaryFormatter round trip, so the node's type and every
 * object reachable from it must be serializable.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace BelviVel
{
    /// <summary>
    /// base class of all classes of the visualization graph representation in the EldalorNavigator document model(DOM)
    /// </summary>
    [Serializable()]
    public abstract class EldalorDocBase
    {
        public Guid GUID { get; set; }
        /// <summary>
        /// Setting this replaces GUID. new Guid(string) throws FormatException when the text is not
        /// in a valid GUID format.
        /// </summary>
        public String StrGUID
        {
            get
            {
                return GUID.ToString();
            }
            set
            {
                GUID = new Guid(value);
            }
        }
        public String Name { get; set; }
        public EldalorDocBase Parent { get; set; }

        public abstract EldalorDocProject Project { get; }

        /// <summary>
        /// Every new node gets a fresh random GUID, while copies made by the serialization round
        /// trip keep the GUID of their source.
        /// </summary>
        protected EldalorDocBase(String name, EldalorDocBase parent)
        {
            GUID = Guid.NewGuid();
            Name = name;
            Parent = parent;
        }
        public abstract void Add(EldalorDocBase eldalorDoc);
        public abstract void InsertAt(int index, EldalorDocBase eldalorDoc);
        public abstract void Remove(EldalorDocBase eldalorDoc);
        public abstract void RemoveByGuid(Guid guid);
        public abstract EldalorDocBase FindByGuid(Guid guid);
        public abstract EldalorDocBase FindByName(String name);
        public abstract EldalorDocBase CreateChild(String name);
        public abstract EldalorDocBase CreateChild(String ctrlXmlToken, String name);
        public abstract R Accept<R>(EldalorDocVisitor<R> visitor);

        //Operational Transform      
        public virtual EldalorDocOp Apply(EldalorDocOp operation)
        {
            // The default operational transform changes nothing and returns null.
            return null;
        }
        public abstract int GetPosition();
        /// <summary>
        /// Serializes this node and everything it references, Parent included, then reads it back,
        /// so the result is a separate copy of that whole reachable graph with the same GUIDs.
        /// </summary>
        public virtual EldalorDocBase ShallowClone()
        {
            EldalorDocBase returnElement;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(memoryStream, this);
                memoryStream.Position = 0;
                returnElement = (EldalorDocBase)formatter.Deserialize(memoryStream);
            }
            return returnElement;
        }
        public virtual EldalorDocBase DeepClone()
        {
            //set parent to null before cloing the objects passing it around the graph
            EldalorDocBase buffer = Parent;
            // With Parent cleared, the serialized graph stops at this node and its descendants
            // instead of pulling in ancestors and siblings, so the clone has a null Parent.
            Parent = null;
            EldalorDocBase returnElement;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(memoryStream, this);
                memoryStream.Position = 0;
                returnElement = (EldalorDocBase)formatter.Deserialize(memoryStream);
            }
            // Reattaches the original node to its parent; only the copy stays detached.
            Parent = buffer;
            return returnElement;
        }
        public virtual bool CanPaste(EldalorDocBase element)
        {
            // By default nothing may be pasted into a node unless a subclass overrides this.
            return false;
        }
    }
}
