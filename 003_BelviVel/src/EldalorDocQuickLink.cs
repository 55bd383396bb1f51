/*
 * Describes a single quick link whose Type decides where its value goes. A Function link stores
 * the value in Function, and a Sheet link stores it in the image block's Source. Area holds the
 * footer area name that EldalorDocFooter matches when routing the link.
 */
using System;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocQuickLink : EldalorDocControlBase
    {
        private EldalorDocImageBlock m_ImageBlock;

        public EldalorDocImageBlock ImageBlock { get { return m_ImageBlock; } set { m_ImageBlock = value; } }
        public string Symbol { get; set; }                  // Only for Type Symbol
        public string Area { get; set; }
        public string Function { get; set; }                  // Only for Type Function

        public EldalorDocQuickLink() : this(string.Empty, null) { }
        
        /// <summary>
        /// CreateSymbolElementWithImageBlockInCommonState fills m_ImageBlock through its out
        /// parameter. The other constructors chain here, so ImageBlock exists when they set Source.
        /// </summary>
        public EldalorDocQuickLink(string name, EldalorDocBase parent) : base(name, parent)
        {
          CreateSymbolElementWithImageBlockInCommonState(out m_ImageBlock);
        }
        
        public EldalorDocQuickLink(string type, string name, string iconOrFunctionValue, string area) : this(name, null)
        {
            Type = type;
            Area = area;
            // Any type other than Function or Sheet ignores iconOrFunctionValue.
            switch (type)
            {
                case "Function":
                    Function = iconOrFunctionValue;
                    break;

                case "Sheet":
                    ImageBlock.Source = iconOrFunctionValue;
                    break;
            }
        }

        public EldalorDocQuickLink(string type, string name, string area) : this(name, null)
         {
            Type = type;
            Area = area;
         }

        /// <summary>
        /// Null when the link has no parent, which is the case right after the type-based
        /// constructors.
        /// </summary>
        public override EldalorDocProject Project
        {
            get
            {
                if (Parent != null)
                    return Parent.Project;

                return null;
            }
        }

        public override R Accept<R>(EldalorDocVisitor<R> visitor) { return visitor.Visit(this); }
    }
}
