/*
 * Lets the user pick where the element of the current CopyOperation sits among its parent's
 * children, and passes its save and reset clicks to whoever subscribes to its events.
 * DropDownListsDataBind fills the list from the element's parent and selects its current position.
 * A selection change writes the chosen number into the operation's Position, and HasPositionError
 * flags a Position of 0 before a save. The operation is looked up in SessionState2 on each access,
 * so the reset and selection handlers return early when no CopyOperation is current.
 */
using System;
using System.Web.UI.WebControls;
using BelviVel;
using log4net;

namespace EldalorLotseProjekt.Controls.SheetConfiguration
{
    public class PositionAndOptionsUc : System.Web.UI.UserControl
    {
        static readonly ILog log = LogManager.GetLogger(typeof(PositionAndOptionsUc));

        protected System.Web.UI.UpdatePanel PlacementUpdatePanel;
        protected Label Label10;
        protected JSALabelUC PositionJSALabelUcID;
        protected DropDownList PositionDropDownListID;
        protected Button ResetButtonID;
        protected SaveButtonUC SaveButtonUC1;

        public event EventHandler SaveButtonClick;
        public event EventHandler ResetButtonClick;

        public DropDownList PositionDropDownList
        {
            get { return PositionDropDownListID; }
        }

        public JSALabelUC PositionJSALabelUC
        {
            get { return PositionJSALabelUcID; }
        }

        /// <summary>
        /// Returns null when the session holds no operation, or holds one that is not a
        /// CopyOperation.
        /// </summary>
        internal CopyOperation GetContext()
        {
            return SessionState2.GetCurrentOperation() as CopyOperation;
        }

        /// <summary>
        /// Null when no CopyOperation is current, or when its element is not a EldalorDocControl. The
        /// data bind checks for this before it uses the element's parent.
        /// </summary>
        protected EldalorDocControl Element
        {
            get
            {
                if (GetContext() != null)
                    return GetContext().Element as EldalorDocControl;
                else
                    return null;
            }
        }

        #region === Page Events ===

        protected void Page_Load(object sender, EventArgs e)
        { }

        protected void SaveButton_Click(object sender, EventArgs e)
        {
            // Only raises the event; any saving is done by the subscriber.
            if (SaveButtonClick != null)
                SaveButtonClick.Invoke(this, EventArgs.Empty);
        }

        protected void ResetButtonID_Click(object sender, EventArgs e)
        {
            if (GetContext() == null)
                return;

            ClearError();

            // Connection usage is rebuilt for the project before subscribers hear of the reset, so
            // they work with the recalculated usage.
            App_Code.BuildingStructure.Controls.Util.ControlsUtil.RebuildConnectionUsage(GetContext().CurrentProject);

            if (ResetButtonClick != null)
            {
                ResetButtonClick.Invoke(this, EventArgs.Empty);
                // The list is rebound only inside this branch, so without a ResetButtonClick
                // subscriber the drop-down keeps its current entries.
                DropDownListsDataBind();
            }

        }

        protected void PositionDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetContext() == null)
                return;

            ClearError();

            // HasPositionError treats a Position of 0 as no valid choice, so the number stored
            // here decides whether a later save passes.
            GetContext().Position = DropDownListExtensions.GetSelectedNumber(PositionDropDownList);
        }

        #endregion

        #region === Public Methods ===

        public void DropDownListsDataBind()
        {
            PositionDropDownListDataBind();
        }
        
        #endregion 

        #region === Private Methods ===

        internal void ClearError()
        {
            PositionJSALabelUC.ShowError = false;
        }

        protected void PositionDropDownListDataBind()
        {
            if ((Element == null) || (Element.Parent == null))
                return;

            ClearError();

            DropDownListExtensions.FillNumbered(PositionDropDownList, Element.Parent, false);

            // The position becomes text by concatenation, so a position of 3 selects the entry
            // whose value is "3".
            DropDownListExtensions.SelectValue(PositionDropDownList, Element.GetPosition() + "");
        }

        internal bool HasPositionError()
        {
            bool validationFailed = false;

            // With no current operation this reports no error. It only ever turns the error
            // display on; ClearError turns it off on the other paths.
            if ((GetContext() != null) && (GetContext().Position == 0))
            {
                PositionJSALabelUC.ShowError = true;
                validationFailed = true;
            }
            return validationFailed;
        }

        #endregion
    }
}
