/*
 * Edits a level's name and position and shows its font, working on the details model's working
 * element; RoomDetailsUC reuses all of it for rooms through IsEdited and SetSaved. A position
 * choice is written to the model at once, but the name is copied from the text box only on Save.
 * Save stores the working copy through the structure history, makes the element the session's
 * current one and starts a new edit operation on it. A failed check instead shows an info text and
 * flags the bad fields.
 */
using System;
using System.Web.UI.WebControls;
using EldalorLotseProjekt.App_Code.BuildingStructure.Model;
using BelviVel;

namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs
{
    /// <summary>
    /// Edits a level's name, font and position in its building on the working copy of the current
    /// CopyOperation; the room panel derives from it.
    /// </summary>
    public class LevelDetailsUC : DetailsBaseUC
    {
        protected JSALabelUC NameJSALabelUC;
        protected TextBox NameTextBox;
        protected FontDropDownListUC FontDropDownListUC1;
        protected JSALabelUC PositionJSALabelUC;
        protected DropDownList PositionDropDownListID;
        protected SaveButtonUC SaveButtonUC1;

        /// <summary>
        /// True for the kind of element this panel edits.
        /// </summary>
        protected virtual bool IsEdited(EldalorDocBase element)
        {
            return element is DocLevel;
        }

        /// <summary>
        /// Makes the saved element the session's current one of its kind.
        /// </summary>
        protected virtual void SetSaved(EldalorDocBase element)
        {
            SessionState2.SetLevel(element as DocLevel);
        }

        protected void PositionDropDownListID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetDetailsModel() == null)
            {
                return;
            }
            ResetError();
            // Stored on the model right away. A position of 0 counts as an error in HasError and
            // on Save.
            GetDetailsModel().Position = DropDownListExtensions.GetSelectedNumber(PositionDropDownListID);
        }

        protected void SaveButton_Click(object sender, EventArgs e)
        {
            if (GetDetailsModel() == null || GetDetailsModel().GetWorkingElement() == null)
            {
                return;
            }
            ResetError();
            // The name is copied before the checks, so IsDataValid and HasError both see the typed
            // name.
            GetDetailsModel().GetWorkingElement().Name = NameTextBox.Text;
            if (GetDetailsModel().IsDataValid() && !HasError())
            {
                // The order is: store the working copy, mark the element as current through
                // SetSaved, then start a fresh edit operation on the same element.
                SessionState2.GetStructureHistory().SaveFromWorkingCopy(GetDetailsModel());
                SetSaved(GetDetailsModel().GetWorkingElement());
                SessionState2.SetCurrentOperation(new CopyOperation(GetDetailsModel().GetWorkingElement(), CopyOperation.EditMode.Edit));
            }
            else
            {
                InfoText = StringResources.NotEveryTextBoxFilled();
                // Flags only the fields that fail: a name NameValidator rejects, or position 0.
                NameJSALabelUC.ShowError = !NameValidator.IsValidFieldName(NameTextBox.Text);
                PositionJSALabelUC.ShowError = GetDetailsModel().Position == 0;
            }
        }

        public override void DataBind()
        {
            base.DataBind();
            // base.DataBind runs in every case. The fields are filled only for an element of the
            // edited kind that has a working element.
            if (GetDetailsModel() == null || !IsEdited(GetDetailsModel().Element) || GetDetailsModel().GetWorkingElement() == null)
            {
                return;
            }
            ResetError();
            EldalorDocBase element = GetDetailsModel().Element;
            // The name and position come from the stored element. The font comes from the working
            // element, and only if it implements IHasFont.
            NameTextBox.Text = element.Name;
            if (GetDetailsModel().GetWorkingElement() is IHasFont)
            {
                FontDropDownListUC1.Font = ((IHasFont)GetDetailsModel().GetWorkingElement()).Font;
            }
            DropDownListExtensions.FillNumbered(PositionDropDownListID, element.Parent, false);
            // The position is selected by its string form; for example, position 3 selects the
            // value "3".
            DropDownListExtensions.SelectValue(PositionDropDownListID, element.GetPosition().ToString());
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (GetDetailsModel() != null && IsEdited(GetDetailsModel().Element) && !HasError())
            {
                // While HasError finds a problem, this prompt is not set.
                InfoText = StringResources.ClickOnSaveButton();
            }
        }

        private bool HasError()
        {
            // A missing model or working element counts as an error, as do a rejected name and
            // position 0.
            return GetDetailsModel() == null || GetDetailsModel().GetWorkingElement() == null
                   || !NameValidator.IsValidFieldName(GetDetailsModel().GetWorkingElement().Name)
                   || GetDetailsModel().Position == 0;
        }

        private void ResetError()
        {
            NameJSALabelUC.ShowError = false;
            PositionJSALabelUC.ShowError = false;
        }
    }
}
