/*
 * Edits the display name of the project's favourites. Page_Load takes the favourites from the
 * session project on each request but binds them only on the first load. OnActivated and Reset
 * bind them again. Save validates the text box, writes the name, marks the project modified and
 * saves it.
 */
using System;
using System.Web.UI.WebControls;

using BelviVel;

using EldalorLotseProjekt.App_Code.Project.Model;

namespace EldalorLotseProjekt.Controls.SheetConfiguration
{
	public partial class FavouritesGeneralUC : System.Web.UI.UserControl
	{
		private EldalorDocFavourites _favourites;

		public FavouritesGeneralUC() { }

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			if (SessionState2.GetProject() != null &&
				SessionState2.GetProject().SheetConfiguartion != null &&
				SessionState2.GetProject().SheetConfiguartion.Favourites != null)
			{
				// The cast leaves the field null when Favourites is not an EldalorDocFavourites;
				// DataBind and Save then skip the name.
				_favourites = SessionState2.GetProject().SheetConfiguartion.Favourites as EldalorDocFavourites;
			}
			
			if (!IsPostBack)
			{
				DataBind();
			}
		}

		public void OnActivated()
		{
			DataBind();
		}

		public override void DataBind()
		{
			if (_favourites != null)
			{
				TextLabelTextBox.Text = _favourites.Name;
			}
			// ValidateName returns true when the name is invalid and shows the error; a valid
			// name clears any error left from an earlier save, an invalid one keeps its marker.
			if (!ValidateName())
			{
				ClearNameError();
			}
		}

		protected void SaveButton_Click(object sender, EventArgs e)
		{
			// Any earlier marker is cleared first, so only the result of this validation is shown.
			ClearNameError();
			
			if (_favourites != null && !ValidateName())
			{
				_favourites.Name = TextLabelTextBox.Text;
				SessionState2.GetProject().IsModified = true;
				SessionState2.GetProject().SaveIfModified();
			}
		}

		/// <summary>
		/// Returns true when the name is invalid and turns on the error marker as a side effect.
		/// </summary>
		internal bool ValidateName()
		{
			bool isEmptyField = false;

			// A name fails when it is empty or when NameValidator rejects it.
			if (string.IsNullOrEmpty(TextLabelTextBox.Text) || !NameValidator.IsValidEntryName(TextLabelTextBox.Text))
			{
				LabelJSALabelUC.ShowError = true;
				isEmptyField = true;
			}
			return isEmptyField;
		}

		internal void ClearNameError()
		{
			LabelJSALabelUC.ShowError = false;
		}

		protected void Btn_Reset_Click(object sender, EventArgs e)
		{
			DataBind();
		}
	}
}
