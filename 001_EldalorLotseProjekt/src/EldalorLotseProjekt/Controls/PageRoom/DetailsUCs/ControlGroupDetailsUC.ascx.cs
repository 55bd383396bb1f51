/*
 * Edits a control group's name, font and placement, where the placement is picked through four
 * cascading drop-down lists for building, level, room and position. Every handler works on the
 * CopyOperation that GetDetailsModel reads from session state. The chosen building and level live
 * in SessionState2, the chosen room becomes the working element's Parent, and the position sits on
 * the operation, where 0 means none chosen. Choosing a higher level refills the list below it and
 * clears everything further down. Saving checks the same five inputs that the error labels report.
 */
namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs
{
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using App_Code.BuildingStructure.Model;
    using EldalorLotseProjekt.App_Code.BuildingStructure.Controls;
    using EldalorLotseProjekt.App_Code.BuildingStructure.Controls.UI;
    using BelviVel;

    public class ControlGroupDetailsUC : DetailsBaseUC
    {
        protected System.Web.UI.WebControls.Label InfoControlGroupLabel;
        protected System.Web.UI.WebControls.Label AppearanceLabel;
        protected JSALabelUC ControlGroupNameJSALabelUC;
        protected System.Web.UI.WebControls.TextBox ControlGroupNameTextBox;
        protected FontDropDownListUC FontDropDownListUC1;
        protected System.Web.UI.WebControls.Label RoomPositionLabel;
        protected JSALabelUC BuildingJSALabelUC;
        protected JSALabelUC LevelJSALabelUC;
        protected JSALabelUC RoomJSALabelUC;
        protected JSALabelUC PositionJSALabelUC;
        protected System.Web.UI.WebControls.DropDownList BuildingDropDownListID;
        protected System.Web.UI.WebControls.DropDownList levelDropDownListID;
        protected System.Web.UI.WebControls.DropDownList RoomDropDownListID;
        protected System.Web.UI.WebControls.DropDownList PositionDropDownListID;
        protected SaveButtonUC SaveButtonUC1;

        public string Name
        {
            get
            {
                return ControlGroupNameTextBox.Text;
            }

            set
            {
                ControlGroupNameTextBox.Text = value;
            }
        }

        public string Font
        {
            get
            {
                return FontDropDownListUC1.Font;
            }

            set
            {
                FontDropDownListUC1.Font = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stores the chosen building of the project as export building and fills the level list
        /// from it. It then clears the export level, the room list, the working element's Parent,
        /// the position list and the position, so no choice made under the old building survives.
        /// </summary>
        protected void BuildingDropDownListID_SelectedIndexChanged(object sender, EventArgs e)
        {
            var parentDropDownList = sender as DropDownList;
            if (parentDropDownList == null || this.GetDetailsModel() == null)
            {
                return;
            }

            this.ClearAllErrors();

            SessionState2.SetExportBuilding(DropDownListExtensions.GetSelectedBuilding(parentDropDownList, this.GetDetailsModel().CurrentProject));

            // hide and clear all elements after parent-DDL
            DropDownListExtensions.FillFromContainer(this.levelDropDownListID, SessionState2.GetExportBuilding());
            SessionState2.SetExportLevel(null);
            DropDownListExtensions.FillFromContainer(this.RoomDropDownListID, null);
            this.GetDetailsModel().GetWorkingElement().Parent = null;
            DropDownListExtensions.FillNumbered(this.PositionDropDownListID, null, false);
            this.GetDetailsModel().Position = 0;
        }

        /// <summary>
        /// Same cascade one step lower: the chosen level is looked up in the stored export
        /// building, the room list is filled from it, and the room and position are cleared while
        /// the building stays as it is.
        /// </summary>
        protected void levelDropDownListID_SelectedIndexChanged(object sender, EventArgs e)
        {
            var parentDropDownList = sender as DropDownList;
            if (parentDropDownList == null || this.GetDetailsModel() == null)
            {
                return;
            }

            this.ClearAllErrors();
            SessionState2.SetExportLevel(DropDownListExtensions.GetSelectedLevel(parentDropDownList, SessionState2.GetExportBuilding()));

            // hide and clear all elements after parent-DDL
            DropDownListExtensions.FillFromContainer(this.RoomDropDownListID, SessionState2.GetExportLevel());
            this.GetDetailsModel().GetWorkingElement().Parent = null;
            DropDownListExtensions.FillNumbered(this.PositionDropDownListID, null, false);
            this.GetDetailsModel().Position = 0;
        }

        protected void RoomDropDownListID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender == null || this.GetDetailsModel() == null)
            {
                return;
            }

            this.ClearAllErrors();
            // The chosen room is stored directly as the working element's Parent, which is what
            // AreTherErrors treats as the selected room.
            this.GetDetailsModel().GetWorkingElement().Parent = DropDownListExtensions.GetSelectedRoom(this.RoomDropDownListID, SessionState2.GetExportLevel());

            // This is true only when the chosen room is a different object from the room the
            // original element sits in, and it is passed to FillNumbered. Picking the element's
            // own room again passes false.
            var areOtherPosistionsPossible = this.GetDetailsModel().GetWorkingElement().Parent != this.GetDetailsModel().Element.Parent;
            DropDownListExtensions.FillNumbered(this.PositionDropDownListID, this.GetDetailsModel().GetWorkingElement().Parent, areOtherPosistionsPossible);
            this.GetDetailsModel().Position = 0;
        }

        protected void PositionDropDownListID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.GetDetailsModel() == null)
            {
                return;
            }

            this.ClearAllErrors();
            // The chosen number goes onto the operation; 0 still counts as not chosen.
            this.GetDetailsModel().Position = DropDownListExtensions.GetSelectedNumber(sender as DropDownList);
        }

        protected void SaveButton_Click(object sender, EventArgs e)
        {
            if (this.GetDetailsModel() == null)
            {
                return;
            }

            this.ClearAllErrors();

            // 1. Werte die nicht direkt eingegeben werden müssen in WorkingCopy schreiben
            this.GetDetailsModel().GetWorkingElement().Name = this.Name;
            if (this.GetDetailsModel().IsDataValid() && !this.AreTherErrors())
            {
                // The working copy is written back through the structure history. After that, the
                // current operation is replaced by a new Edit-mode CopyOperation on the working
                // element, so every later GetDetailsModel call returns that new operation.
                SessionState2.GetStructureHistory().SaveFromWorkingCopy(this.GetDetailsModel());

                SessionState2.SetControlGroup(this.GetDetailsModel().GetWorkingElement() as DocControlGroup);
                SessionState2.SetCurrentOperation(new CopyOperation(
                    this.GetDetailsModel().GetWorkingElement(),
                    CopyOperation.EditMode.Edit));
            }
            else
            {
                // The error labels come from the same five checks that AreTherErrors uses.
                this.InfoText = StringResources.NotEveryTextBoxFilled();
                this.SetAllErrorsVisble();
            }
        }

        /// <summary>
        /// The lists are loaded from the original element's ancestors: Parent is the room,
        /// Parent.Parent the level and Parent.Parent.Parent the building. A null Parent along that
        /// chain throws. Each list is filled only when the choice above it is set; for example, if
        /// the grandparent is not a DocLevel, the export level is null and the room list stays
        /// unfilled.
        /// </summary>
        public override void DataBind()
        {
            if (this.GetDetailsModel() == null)
            {
                return;
            }

            this.ClearAllErrors();

            if (this.GetDetailsModel().Element != null)
            {
                SessionState2.SetExportBuilding(this.GetDetailsModel().Element.Parent.Parent.Parent as DocBuilding);
                SessionState2.SetExportLevel(this.GetDetailsModel().Element.Parent.Parent as DocLevel);
                SessionState2.SetExportRoom(this.GetDetailsModel().Element.Parent as DocRoom);

                this.Name = this.GetDetailsModel().Element.Name;

                if (this.GetDetailsModel().GetWorkingElement() is IHasFont)
                {
                    this.Font = (this.GetDetailsModel().GetWorkingElement() as IHasFont).Font;
                }

                if (this.GetDetailsModel().CurrentProject != null)
                {
                    DropDownListExtensions.FillFromContainer(this.BuildingDropDownListID, this.GetDetailsModel().CurrentProject);
                }

                if (SessionState2.GetExportBuilding() != null)
                {
                    DropDownListExtensions.SelectValue(this.BuildingDropDownListID, SessionState2.GetExportBuilding().StrGUID);
                    DropDownListExtensions.FillFromContainer(this.levelDropDownListID, SessionState2.GetExportBuilding());
                }

                if (SessionState2.GetExportLevel() != null)
                {
                    DropDownListExtensions.SelectValue(this.levelDropDownListID, SessionState2.GetExportLevel().StrGUID);
                    DropDownListExtensions.FillFromContainer(this.RoomDropDownListID, SessionState2.GetExportLevel());
                }

                if (SessionState2.GetExportRoom() != null)
                {
                    DropDownListExtensions.SelectValue(this.RoomDropDownListID, SessionState2.GetExportRoom().StrGUID);
                    DropDownListExtensions.FillNumbered(this.PositionDropDownListID, SessionState2.GetExportRoom(), false);
                    // Preselects by the position's text, so position 3 selects the item "3".
                    DropDownListExtensions.SelectValue(this.PositionDropDownListID, this.GetDetailsModel().Element.GetPosition().ToString());
                }
            }
        }

        /// <summary>
        /// PreRender runs after the postback handlers, so whenever the element is a DocControlGroup
        /// with nothing missing, this hint replaces any info text a handler set.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (this.GetDetailsModel() != null && this.GetDetailsModel().Element is DocControlGroup
                && !this.AreTherErrors())
            {
                this.InfoText = StringResources.ClickOnSaveButton();
            }
        }

        /// <summary>
        /// Must mirror the conditions in AreTherErrors so that the labels shown match why saving
        /// was refused.
        /// </summary>
        private void SetAllErrorsVisble()
        {
            if (this.GetDetailsModel() == null)
            {
                return;
            }

            this.ControlGroupNameJSALabelUC.ShowError = !NameValidator.IsValidFieldName(this.GetDetailsModel().GetWorkingElement().Name);
            this.BuildingJSALabelUC.ShowError = SessionState2.GetExportBuilding() == null;
            this.LevelJSALabelUC.ShowError = SessionState2.GetExportLevel() == null;
            this.RoomJSALabelUC.ShowError = this.GetDetailsModel().GetWorkingElement().Parent == null;
            this.PositionJSALabelUC.ShowError = this.GetDetailsModel().Position == 0;
        }

        /// <summary>
        /// Something counts as missing when the name fails IsValidFieldName, the export building or
        /// level is null, the working element has no Parent, or the position is 0.
        /// </summary>
        private bool AreTherErrors()
        {
            if (this.GetDetailsModel() == null)
            {
                return false;
            }

            var areTherEmptyInputs = !NameValidator.IsValidFieldName(this.GetDetailsModel().GetWorkingElement().Name)
                    || SessionState2.GetExportBuilding() == null
                    || SessionState2.GetExportLevel() == null
                    || this.GetDetailsModel().GetWorkingElement().Parent == null
                    || this.GetDetailsModel().Position == 0;

            return areTherEmptyInputs;
        }

        /// <summary>
        /// Runs at the start of each handler and of DataBind, so error labels from an earlier
        /// postback do not linger.
        /// </summary>
        private void ClearAllErrors()
        {
            this.ControlGroupNameJSALabelUC.ShowError = false;
            this.BuildingJSALabelUC.ShowError = false;
            this.LevelJSALabelUC.ShowError = false;
            this.RoomJSALabelUC.ShowError = false;
            this.PositionJSALabelUC.ShowError = false;
        }
    }
}
