using System;

namespace BelviVel
{
    /// <summary>
    /// Room inside a level; its children are control groups.
    /// </summary>
    [Serializable]
    public class EldalorDocRoom : EldalorDocContainer, IHasFont
    {
        public string Filter { get; set; }
        public string Font { get; set; }
        public int LabelFontSize { get; set; }

        public EldalorDocRoom(string name, EldalorDocBase parent) : base(name, parent)
        {
        }

        public EldalorDocRoom(EldalorDocBase parent) : this("", parent)
        {
        }

        /// <summary>
        /// Each child of a room is a control group, created with this room as parent and added at
        /// once.
        /// </summary>
        public override EldalorDocBase CreateChild(string name)
        {
            EldalorDocControlGroup controlGroup = new EldalorDocControlGroup(name, this);
            Add(controlGroup);
            return controlGroup;
        }

        public override R Accept<R>(EldalorDocVisitor<R> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
