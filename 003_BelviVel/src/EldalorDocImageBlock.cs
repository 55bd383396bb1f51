/*
 * Represents an image element that records only its Source and name. Each tree operation, Accept,
 * GetPosition and even the Project getter throw NotImplementedException, so it cannot hold
 * children, be visited or locate its project; code that walks the tree must not call these members
 * on it.
 */
using System;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocImageBlock : EldalorDocBase
    {
        public string Source { get; set; }

        /// <summary>
        /// The parameterless form starts with an empty source and name and no parent.
        /// </summary>
        public EldalorDocImageBlock() : this("", "", null)
        {
           
        }

        /// <summary>
        /// Source is stored as given; null or an empty string is accepted.
        /// </summary>
        public EldalorDocImageBlock(string source, string name, EldalorDocBase parent) : base(name, parent)
        {
            Source = source;    
        }

        public override void Add(EldalorDocBase eldalorDoc)
        {
            throw new NotImplementedException();
        }

        public override void InsertAt(int index, EldalorDocBase eldalorDoc)
        {
            throw new NotImplementedException();
        }

        public override void Remove(EldalorDocBase eldalorDoc)
        {
            throw new NotImplementedException();
        }

        public override void RemoveByGuid(Guid guid)
        {
            throw new NotImplementedException();
        }

        public override EldalorDocBase FindByGuid(Guid guid)
        {
            throw new NotImplementedException();
        }

        public override EldalorDocBase CreateChild(string name)
        {
            throw new NotImplementedException();
        }

        public override EldalorDocBase CreateChild(string ctrlXmlToken, string name)
        {
            throw new NotImplementedException();
        }

        public override R Accept<R>(EldalorDocVisitor<R> visitor)
        {
            throw new NotImplementedException();
        }

        public override EldalorDocBase FindByName(string name)
        {
            throw new NotImplementedException();
        }

        public override int GetPosition()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Unlike the header, this does not consult the parent; reading it throws.
        /// </summary>
        public override EldalorDocProject Project
        {
            get
            {
                throw new NotImplementedException();
            }
        }
    }
}
