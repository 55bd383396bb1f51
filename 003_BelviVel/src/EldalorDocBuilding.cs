/*
 * Represents a building node in the document tree that holds levels. CreateChild makes a new
 * EldalorDocLevel, parents it to this building and adds it. Accept passes the building to a
 * visitor, and Font and LabelFontSize are plain stored settings.
 */
using System;
using log4net;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocBuilding : EldalorDocContainer, IHasFont
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(EldalorDocBuilding));

        /// <summary>
        /// Gets or sets the font.
        /// </summary>
        public string Font { get; set; }


        /// <summary>
        /// Gets or sets the Level label font size.
        /// </summary>
        public int LabelFontSize { get; set; }


        public EldalorDocBuilding()
        {
        }

        public EldalorDocBuilding(string name, EldalorDocBase parent):
            base(name, parent)
        {
        }

        public EldalorDocBuilding(EldalorDocBase parent) : this ("", parent)
        {
        }

        /// <summary>
        /// The name is used as given, and the new level is added to this building's children before
        /// it is returned.
        /// </summary>
        public override EldalorDocBase CreateChild(string name)
        {
            EldalorDocLevel child = new EldalorDocLevel(name, this);
            Add(child);
            return child;
        }

        public override R Accept<R>(EldalorDocVisitor<R> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
