/*
 * Base for the panels that edit one building control. It reads the session's current CopyOperation
 * and exposes that operation's original element and its working copy. Binding fills the
 * connection, font and channel controls from the original, while change handlers write onto the
 * working copy. ExecuteSaveOp fills the working copy, validates it, runs the operation through one
 * of two histories and then opens a fresh edit operation on the saved copy. Subclasses plug in by
 * overriding the hooks that return null or do nothing here, and by providing Font, IsSaveBlocked
 * and LoadInputValues.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelviVel;
using EldalorLotseProjekt.App_Code.App.Controller;
using EldalorLotseProjekt.App_Code.BuildingStructure.Controls.UI;
using EldalorLotseProjekt.App_Code.BuildingStructure.Controls.Util;
using EldalorLotseProjekt.Controls.ConnectionsDropDownList;
using EldalorLotseProjekt.App_Code.Project.Model;
using EldalorLotseProjekt.Controls.PageRoom.DetailsUCs;
using EldalorLotseProjekt.App_Code.BuildingStructure.Model;

namespace EldalorLotseProjekt.App_Code.BuildingStructure.Controls.UI
{
    /// <summary>
    /// Base class for building details controls.
    /// </summary>
    public abstract class EldalorDocUserControl : UserControl
    {
        internal CopyOperation GetEditState()
        {
            // The current operation counts as an edit only if it is a CopyOperation; any other
            // operation, or none, yields null, which also makes Element and WorkingCopy null.
            return SessionState2.GetCurrentOperation() as CopyOperation;
        }

        protected EldalorDocControl Element 
        {
            get
            {
                if (GetEditState() != null)
                {
                    return GetEditState().Element as EldalorDocControl;
                }
                return null;
            }
        }

        protected EldalorDocControl WorkingCopy
        {
            get
            {
                if (GetEditState() != null)
                {
                    // Element and WorkingCopy read the session on every access, so they follow any
                    // operation set in between, as InitializeWorkingCopy relies on.
                    return GetEditState().GetWorkingElement() as EldalorDocControl;
                }
                return null;
            }
        }

        /// <summary>
        /// The connection list of the panel; panels name it GetConnectionsDropDownList or
        /// GetConnectionsControl, the latter is handed on here.
        /// </summary>
        internal virtual ConnectionsDropDownListUC GetConnectionsDropDownList()
        {
            return GetConnectionsControl();
        }

        internal virtual ConnectionsDropDownListUC GetConnectionsControl()
        {
            return null;
        }

        abstract public String Font { get; set; }

        protected String InfoText
        {
            set
            {
                // Only a FloorPlan page can show the text; on any other page the value is dropped.
                if (this.FloorPlanPage != null)
                {
                    this.FloorPlanPage.InfoText = value;
                }
            }
        }

        public FloorPlan FloorPlanPage
        {
            get
            {
                return this.Page as FloorPlan;
            }
        }

        virtual internal ChooseMultipleChannelsUC GetChannelsControl()
        {
            return null;
        }

        virtual internal ChooseMultipleChannelsUC GetSecondaryChannelsControl()
        {
            return null;
        }

        abstract internal bool IsSaveBlocked();

        internal virtual void PrepareWorkingCopy()
        {
        }

        internal abstract void LoadInputValues();

        public override void DataBind()
        {   
            // Nothing is bound without an original element. The connection list, the font and the
            // channel controls are all filled from Element, not from the working copy.
            if (Element != null)
            {                
                ConnectionDropDownListDataBind();
                this.Font = Element.Font;
                
                BindMultipleChannelControls();
                
            }
        }

        /// <summary>
        /// Bind all the controls which contains nothing more than a ConnectionDropDownList
        /// </summary>
        private void BindMultipleChannelControls()
        {
            if (GetChannelsControl() != null)
                GetChannelsControl().DataBind();
            if (GetSecondaryChannelsControl() != null)
                GetSecondaryChannelsControl().DataBind();
        }

        protected virtual void ConnectionDropDownListDataBind()
        {
            if (Element != null)
            {                
                // A subclass whose edit state has an Element must return a connection list here,
                // because the result is used without a null check.
                GetConnectionsDropDownList().SetConnection(Element.ConnectionName);
            }
        }
        
        protected virtual void Connection_SelectedIndexChanged(object sender, EventArgs e)
        {                        
            if (GetConnectionsDropDownList() == null)
            {
                return;
            }

            if (WorkingCopy == null)
            {
                return;
            }

            // PrepareWorkingCopy runs before the connection is written so the subclass can set up
            // the copy first; the channel controls are then refreshed for the new connection.
            PrepareWorkingCopy();
            
            WorkingCopy.ConnectionName = GetConnectionsDropDownList().Connection; 
            
            if (GetChannelsControl() != null)
                GetChannelsControl().UpdateChannels();
            if (GetSecondaryChannelsControl() != null)
                GetSecondaryChannelsControl().UpdateChannels();
        }        

        public void ExecuteSaveOp()
        {
            // The working copy is prepared and filled from the inputs before any check, so even a
            // rejected save leaves the input values on the copy.
            PrepareWorkingCopy();
            LoadInputValues();
                       
            // The executor is chosen from the operation's executor type: DocProject edits go to
            // the structure history, anything else to the sheet configuration history.
            OperationHistory executor = (GetEditState() != null && GetEditState().Executor is DocProject ? SessionState2.GetStructureHistory() : SessionState2.GetSheetConfigHistory());
            // Saving requires all of the following: page validators pass, an edit operation
            // exists, its data check passes, the subclass does not block the save, and a working
            // copy exists. If any check fails, the not-all-fields message is shown instead.
            if (this.Page.IsValid && GetEditState() != null && GetEditState().IsDataValid() && !IsSaveBlocked() && WorkingCopy != null)
            {
                executor.Execute(GetEditState());                
                // After execution a new Edit operation is opened on the saved working copy so that
                // further edits continue from it. For a sheet configuration save, its executor is
                // set to the project's favourites.
                SessionState2.SetCurrentOperation(new CopyOperation(WorkingCopy, CopyOperation.EditMode.Edit));
                if (executor == SessionState2.GetSheetConfigHistory())
                {
                    SessionState2.GetCurrentOperation().Executor = 
                        SessionState2.GetProject().SheetConfiguartion.Favourites;
                }
                OnControlSaved();
            }
            else
            {
                this.InfoText = StringResources.GetProjectOptionsTextNotAllFieldsAreFilled();
            }
        }

        protected virtual void OnControlSaved()
        {
        }

        /// <summary>
        /// Error markers are cleared by the panels under one of these names.
        /// </summary>
        internal virtual void ResetErrors()
        {
        }

        internal virtual void ResetErrorLabels()
        {
        }

        internal virtual void HideError()
        {
        }

        internal virtual void onValidInput()
        {
        }

        virtual internal void InitializeWorkingCopy()
        {
            if (WorkingCopy == null) return;          

            try
            {
                // The current operation is replaced by a fresh Edit on Element. The building,
                // level and room four, three and two parents up are then recorded as the export
                // context, and a level of the wrong type is stored as null.
                SessionState2.SetCurrentOperation(new CopyOperation(Element, CopyOperation.EditMode.Edit));

                SessionState2.SetExportBuilding(Element.Parent.Parent.Parent.Parent as DocBuilding);
                SessionState2.SetExportLevel(Element.Parent.Parent.Parent as DocLevel);
                SessionState2.SetExportRoom(Element.Parent.Parent as DocRoom);

                // These lines read the new operation. An exception, such as one from a missing
                // parent, is swallowed, and whatever was set before it stays in place.
                WorkingCopy.Parent = Element.Parent as DocControlGroup;
                GetEditState().Position = Element.GetPosition();
            }
            catch (Exception)
            {
            }
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            
            // The output info text and the disabling of used connections apply only while an
            // operation on an EldalorDocControl is open.
            if (GetEditState() != null && GetEditState().Element is EldalorDocControl)
            {
                this.InfoText = StringResources.GetOutputText();
                if (GetConnectionsDropDownList() != null)
                {
                    ControlsUtil.MarkUsedConnections(GetConnectionsDropDownList().DDL_Connection);
                }
            }
        }

        protected void DDL_fonts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetEditState() == null) return;

            // The font comes from the control that raised the event, and the working element takes
            // it only if it implements IHasFont.
            FontDropDownListUC font = sender as FontDropDownListUC;
            IHasFont hasFontIface = GetEditState().GetWorkingElement() as IHasFont;

            if (hasFontIface != null && font != null)
            {
                hasFontIface.Font = font.Font;
            }
        }
        
    }
}
