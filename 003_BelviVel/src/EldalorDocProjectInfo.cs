/*
 * Holds author, creation date and revision date for a project. Both dates start as the same local
 * time, formatted with the document's write format. It is a leaf: child operations, Accept and
 * GetPosition throw NotImplementedException, and Project casts the parent to a project.
 */
using System;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocProjectInfo : EldalorDocBase
    {
        public string Author { get; set; }
        public string CreationDate { get; set; }
        public string RevisionDate { get; set; }

        public EldalorDocProjectInfo() : this(string.Empty, null)
        {

        }

        public EldalorDocProjectInfo(string name, EldalorDocBase parent) : base(name, parent)
        {
            // Reading the clock once keeps both dates identical at creation; RevisionDate is not
            // updated here afterwards.
            string now = DateTime.Now.ToString(EldalorDocXml.s_WriteDateTimeFormat);
            CreationDate = now;
            RevisionDate = now;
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

        public override EldalorDocBase FindByName(string name)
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

        public override int GetPosition()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns null with no parent and throws InvalidCastException if the parent is not an
        /// EldalorDocProject; the project's Info setter makes that link.
        /// </summary>
        public override EldalorDocProject Project => (EldalorDocProject)Parent;
    }
}
