/*
 * Function buttons. EldalorDocFunctions is a container whose CreateChild appends a new
 * EldalorDocFunction. Each function keeps an image block in its own common display state, read and
 * written through Symbol.
 */
using System;

namespace BelviVel
{
    /// <summary>
    /// represents a function button in the visualization graph in the EldalorNavigator document model(DOM)
    /// </summary>
    [Serializable()]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1039:ListsAreStronglyTyped", Justification = "Would break Serialization")]
    public class EldalorDocFunctions : EldalorDocContainer
    {
        public EldalorDocFunctions()
            : base()
        { }
        public EldalorDocFunctions(EldalorDocBase parent)
            : base("", parent)
        {}

        public override EldalorDocBase CreateChild(String name)
        {
            EldalorDocFunction child = new EldalorDocFunction(name, this);
            this.Add(child);
            return child;
        }

        /// <summary>
        /// Needs a parent; the project comes from the parent's chain.
        /// </summary>
        public override EldalorDocProject Project
        {
            get
            {
                return Parent.Project;
            }
        }
    }

    [Serializable()]
    public class EldalorDocFunction : EldalorDocControlBase
    {
        private EldalorDocImageBlock m_ImageBlock;
        /// <summary>
        /// Replacing the block redirects Symbol to the new one, while the old block stays in the
        /// display state tree.
        /// </summary>
        public EldalorDocImageBlock ImageBlock
        {
            get { return m_ImageBlock; }
            set { m_ImageBlock = value; }
        }

        public String Symbol
        {
            get { return m_ImageBlock.Source; }
            set { m_ImageBlock.Source = value; }
        }


        /// <summary>
        /// Builds the common state and its Symbol image block here, because EldalorDocControlBase
        /// creates no common state on its own.
        /// </summary>
        public EldalorDocFunction(String name, String type, EldalorDocBase parent)
            : base(name, parent)
        {
            Type = type;
            CreateSymbolElementWithImageBlockInCommonState(out m_ImageBlock);
        }

        /// <summary>
        /// Uses an empty Type.
        /// </summary>
        public EldalorDocFunction(String name, EldalorDocBase parent)
            : this(name, String.Empty, parent)
        {}

        public override EldalorDocProject Project
        {
            get
            {
                // Expects a EldalorDocFunctions parent inside a further node, and throws if either
                // level is missing.
                return Parent.Parent.Project;
            }
        }
    }
}
