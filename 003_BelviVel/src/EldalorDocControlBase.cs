/*
 * Shared base for controls and function buttons. It adds font settings, a Type string and a
 * CtrlDisplayStates container, plus protected helpers that build display state subtrees. Each
 * helper goes from a state to a display element named Value, Label or Symbol, then to a text or
 * image block. It hands the block back through an out or ref parameter, so derived classes can
 * keep a direct field to it.
 */
using System;

namespace BelviVel
{
    /// <summary>
    /// class of the visualization graph representation in the EldalorNavigator document model(DOM) that represents control elements
    /// </summary>
    [Serializable()]
    public class EldalorDocControlBase : EldalorDocContainer, IHasFont
    {
        public String Font { get; set; }

        public int LabelFontSize { get; set; }

        public EldalorDocCtrlDisplayStates CtrlDisplayStates { get; set; }

        public String Type { get; set; }

        public EldalorDocControlBase(String name, EldalorDocBase parent)
            : base(name, parent)
        {
            LabelFontSize = 19;

            // Created without a parent, so Project asked from inside this subtree finds no
            // project.
            CtrlDisplayStates = new EldalorDocCtrlDisplayStates();
        }

        //------------------------------------------------------------------------------

        protected EldalorDocCtrlDisplayState CreateCtrlDisplayState_ValueIconElements(String name, out EldalorDocTextBlock valueBlock, out EldalorDocImageBlock symbolBlock)
        {
            // Always appends a new state with the given name and never looks for an existing one.
            EldalorDocCtrlDisplayState docDisplayState = CtrlDisplayStates.CreateChild(name) as EldalorDocCtrlDisplayState;

            EldalorDocCtrlDisplayElement docDisplayElement = docDisplayState.CreateChild(s_CtrlDisplayElementValue) as EldalorDocCtrlDisplayElement;
            valueBlock = docDisplayElement.CreateChild("", typeof(EldalorDocTextBlock).Name) as EldalorDocTextBlock;

            docDisplayElement = docDisplayState.CreateChild(s_CtrlDisplayElementSymbol) as EldalorDocCtrlDisplayElement;
            symbolBlock = docDisplayElement.CreateChild("", typeof(EldalorDocImageBlock).Name) as EldalorDocImageBlock;

            return docDisplayState;
        }

        /// <summary>
        /// Needs the common state to exist already, as EldalorDocControl.Init creates it. If none
        /// is found, valueTextBlock keeps whatever the caller passed in.
        /// </summary>
        protected void CreateValueElementWithTextBlockInCommonState(ref EldalorDocTextBlock valueTextBlock)
        {
            EldalorDocCtrlDisplayState docDisplayState = CtrlDisplayStates.FindByName(s_CtrlDisplayStateCommon) as EldalorDocCtrlDisplayState;
            if (docDisplayState != null)
            {
                EldalorDocCtrlDisplayElement  docDisplayElement = docDisplayState.CreateChild(s_CtrlDisplayElementValue) as EldalorDocCtrlDisplayElement;
                valueTextBlock = docDisplayElement.CreateChild("", typeof(EldalorDocTextBlock).Name) as EldalorDocTextBlock;
            }
        }
        /// <summary>
        /// Unlike the value helper, this creates a new common state itself, for types that have
        /// none yet.
        /// </summary>
        protected void CreateSymbolElementWithImageBlockInCommonState(out EldalorDocImageBlock symbolBlock)
        {
            EldalorDocCtrlDisplayState docDisplayState = CtrlDisplayStates.CreateChild(s_CtrlDisplayStateCommon) as EldalorDocCtrlDisplayState;
            EldalorDocCtrlDisplayElement docDisplayElement = docDisplayState.CreateChild(s_CtrlDisplayElementSymbol) as EldalorDocCtrlDisplayElement;
            symbolBlock = docDisplayElement.CreateChild("", typeof(EldalorDocImageBlock).Name) as EldalorDocImageBlock;
        }

        protected static readonly String s_CtrlDisplayStateUndefined        = "undefined";
        protected static readonly String s_CtrlDisplayStateCommon           = "common";

        protected static readonly String s_CtrlDisplayElementValue          = "Value";
        protected static readonly String s_CtrlDisplayElementLabel          = "Label";
        protected static readonly String s_CtrlDisplayElementSymbol         = "Symbol";
    }
}
