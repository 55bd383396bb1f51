/*
 * Describes one chart configuration: a connection string, a number and an active flag, with the
 * connection status worked out from the connection string. Every constructor chains down to the
 * base constructor that takes a name and a parent. A numbered configuration therefore starts with
 * an empty name and no parent before its number is set.
 */
using System;
using log4net;

namespace BelviVel
{
    [Serializable()]
    public class EldalorDocCsChartConfiguration : EldalorDocBase
    {
        public string Connection { get; set; }
        public int Number { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// True only when Connection is neither null nor empty. A value of a single space still
        /// counts as connected, because whitespace is not trimmed.
        /// </summary>
        public bool IsConnected { get { return !string.IsNullOrEmpty(Connection); } }

        public EldalorDocCsChartConfiguration(int number)
            : this(string.Empty)
        {
            // Set after the chained constructors run, so Number is the only property this overload
            // fills; IsActive keeps its default of false.
            Number = number;
        }
        public EldalorDocCsChartConfiguration()
            : this(String.Empty)
        { }
        public EldalorDocCsChartConfiguration(string name)
            : this(name, null)
        { }
        public EldalorDocCsChartConfiguration(string name, EldalorDocBase parent)
            : base(name, parent)
        { }

        public override EldalorDocProject Project { get { throw new NotImplementedException(); } }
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
