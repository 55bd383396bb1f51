/*
 * Two-state control whose subtree holds one display state for value one and one for value zero.
 * Each state is built by CreateCtrlDisplayState_ValueIconElements with a text block for label and
 * colour and an image block for the symbol. The six string properties read and write those blocks
 * directly, so they work only after the constructor has filled the four fields.
 */
using System;
using System.Drawing;

namespace BelviVel {
    /// <summary>
    /// most generic version of all binary GUI elements
    /// (can trigger value sets and can show status)
    /// </summary>
    [Serializable()]
    public class EldalorDocBinaryControl : EldalorDocControl {
        /// <summary>
        /// Filled through out parameters in the constructor; every One/Zero property forwards to
        /// one of these four blocks.
        /// </summary>
        private EldalorDocTextBlock m_OneValueTextBlock;
        private EldalorDocImageBlock m_OneValueImageBlock;
        private EldalorDocTextBlock m_ZeroValueTextBlock;
        private EldalorDocImageBlock m_ZeroValueImageBlock;

        public string LabelOne {
            get { return m_OneValueTextBlock.Text; }
            set { m_OneValueTextBlock.Text = value; }
        }
        public string ColorOne {
            get { return m_OneValueTextBlock.Color; }
            set { m_OneValueTextBlock.Color = value; }
        }
        public string SymbolOne {
            get { return m_OneValueImageBlock.Source; }
            set { m_OneValueImageBlock.Source = value; }
        }

        public string LabelZero {
            get { return m_ZeroValueTextBlock.Text; }
            set { m_ZeroValueTextBlock.Text = value; }
        }
        public string ColorZero {
            get { return m_ZeroValueTextBlock.Color; }
            set { m_ZeroValueTextBlock.Color = value; }
        }
        public string SymbolZero {
            get { return m_ZeroValueImageBlock.Source; }
            set { m_ZeroValueImageBlock.Source = value; }
        }

        /// <summary>
        /// Passes empty state names and no parent.
        /// </summary>
        public EldalorDocBinaryControl() : this("", "", "", null) {
        }

        public EldalorDocBinaryControl(String name, String ctrlDisplayStateNameOn, string ctrlDisplayStateNameOff, EldalorDocBase parent)
            : base(name, parent) {
            CreateCtrlDisplayState_ValueIconElements(ctrlDisplayStateNameOn, out m_OneValueTextBlock, out m_OneValueImageBlock);
            CreateCtrlDisplayState_ValueIconElements(ctrlDisplayStateNameOff, out m_ZeroValueTextBlock, out m_ZeroValueImageBlock);
            // The default labels go through the properties, so they land in the text blocks of the
            // two states just created.
            LabelOne = EldalorNavDocDefaultValues.switchOn;
            LabelZero = EldalorNavDocDefaultValues.switchOff;
        }
    }
}
