/*
 * Represents a level in the building tree whose children are rooms: CreateChild builds a room with
 * this level as parent and adds it. Font and LabelFontSize satisfy IHasFont and carry no logic.
 */
using System;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocLevel : EldalorDocContainer, IHasFont
    {
        public string Font { get; set; }
        public int LabelFontSize { get; set; }

        public EldalorDocLevel(string name, EldalorDocBase parent) : base(name, parent)
        {

        }

        public EldalorDocLevel(EldalorDocBase parent) : this("", parent)
        {

        }


        public override EldalorDocBase CreateChild(string name)
        {
            EldalorDocRoom room = new EldalorDocRoom(name, this);
            Add(room);
            return room;
        }

        public override R Accept<R>(EldalorDocVisitor<R> visitor)
        {
            return visitor.Visit(this);
        }

    }
}
