/*
 * Edits the name, font and position of the building held by the details model from DetailsBaseUC.
 * A position change is written to the model as soon as the dropdown changes. Saving copies the
 * name into the working element and, when validation passes, records the building in the structure
 * history and the session. HasError and SetError use the same checks, a valid code name and a
 * nonzero position, and ResetError clears the markers at the start of each handler.
 */
using System;
using System.Web.UI.WebControls;
using EldalorLotseProjekt.App_Code.BuildingStructure.Model;
using BelviVel;

namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs
{
    public class BuildingDetailsUC : DetailsBaseUC
    {
        protected Label InfoBuildingLabel;
        protected Label AppearanceLabel;
        protected JSALabelUC BuildingNameJSALabelUC;
        protected TextBox BuildingNameTextBox;
        protected FontDropDownListUC FontDropDownListUC1;
        protected Label BuildingPositionLabel;
        protected JSALabelUC BuildingPositionJSALabelUC;
        protected DropDownList PositionDropDownListID;
        protected SaveButtonUC SaveButtonUC1;

        #region Properties

        public string Name
        {
            get { return BuildingNameTextBox.Text; }
            set { BuildingNameTextBox.Text = value; }
        }

        public string Font
        {
            get { return FontDropDownListUC1.Font; }
            set { FontDropDownListUC1.Font = value; }
        }

        #endregion

        protected void Page_Load( object sender, EventArgs e ) {}

        /// <summary>
        /// Ignored when no details model is present; the chosen number goes straight into the
        /// model, where 0 counts as an error.
        /// </summary>
        protected void PositionDropDownListID_SelectedIndexChanged( object sender, EventArgs e )
        {
            if ( GetDetailsModel() == null )
            {
                return;
            }
            ResetError();
            GetDetailsModel().Position = DropDownListExtensions.GetSelectedNumber( sender as System.Web.UI.WebControls.DropDownList );
        }

        protected void SaveButton_Click( object sender, EventArgs e )
        {
            if ( GetDetailsModel() == null )
            {
                return;
            }
            ResetError();
            // The name is written before validation so that HasError checks the new name.
            GetDetailsModel().GetWorkingElement().Name = Name;            
            if ( GetDetailsModel().IsDataValid() && !HasError() )
            {
                SessionState2.GetStructureHistory().UpdateBuilding( GetDetailsModel() );
                SessionState2.SetBuilding( GetDetailsModel().GetWorkingElement() as DocBuilding );
                SessionState2.SetCurrentOperation( new CopyOperation( GetDetailsModel().GetWorkingElement(), CopyOperation.EditMode.Document ) );
            }
            else
            {
                // On failure, the mandatory-field message is shown and only the failing fields are
                // marked.
                InfoText = StringResources.getMandatoryFieldMessage();
                SetError();
            }
        }

        /// <summary>
        /// The base binding runs first; after it, the name, the font when the element has one, and
        /// the position list taken from the current project are filled in.
        /// </summary>
        public override void DataBind()
        {
            base.DataBind();         
            if ( GetDetailsModel() == null || GetDetailsModel().GetWorkingElement() == null )
            {
                return;
            }
            ResetError();
            var building = GetDetailsModel().GetWorkingElement();
            Name = building.Name;
            if ( building is IHasFont )
            {
                Font = ( (IHasFont) building ).Font;
            }
            if ( GetDetailsModel().CurrentProject != null )
            {
                DropDownListExtensions.FillNumbered( PositionDropDownListID, GetDetailsModel().CurrentProject, false );
                // String.Concat turns the element's position into the value string the list is
                // matched on.
                DropDownListExtensions.SelectValue( PositionDropDownListID, String.Concat( GetDetailsModel().Element.GetPosition() ) );
            }
        }

        protected override void OnPreRender( EventArgs e )
        {
            // The default info text is set only when there is no error, so the save failure
            // message stays in place.
            base.OnPreRender( e );          
            if ( GetDetailsModel() != null && GetDetailsModel().Element is DocBuilding && !HasError() )
            {
                InfoText = StringResources.getProjectPropertiesMessage();
            }
        }

        private void SetError()
        {
            if ( GetDetailsModel() == null )
            {
                return;
            }
            BuildingNameJSALabelUC.ShowError = !NameValidator.IsValidCodeName( GetDetailsModel().GetWorkingElement().Name );
            BuildingPositionJSALabelUC.ShowError = ( 0 == GetDetailsModel().Position );
        }

        /// <summary>
        /// Any exception is reported as no error.
        /// </summary>
        private bool HasError()
        {
            try
            {                
                return !NameValidator.IsValidCodeName( GetDetailsModel().GetWorkingElement().Name )
                       || 0 == GetDetailsModel().Position;
            }
            catch ( Exception )
            {
                return false;
            }
        }

        private void ResetError()
        {
            BuildingNameJSALabelUC.ShowError = false;
            BuildingPositionJSALabelUC.ShowError = false;
        }
    }
}
