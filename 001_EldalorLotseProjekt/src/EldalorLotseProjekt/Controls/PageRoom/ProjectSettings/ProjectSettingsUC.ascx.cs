/*
 * Edits two project settings, the font and the placeholder site text. Each setting has its own
 * view in a multiview, chosen by the tree node passed to SetCurrentTreeNode, which also loads the
 * stored value into the view. The save handlers write to the project settings and save only when
 * the value differs from the stored one; the reset handlers reload the stored value. Before
 * rendering, the control clears the session operation and resets the floor-plan page's label and
 * toolbar buttons.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using EldalorLotseProjekt.App_Code.Project.Model;

using EldalorLotseProjekt.Controls.PageRoom.DetailsUCs;

namespace EldalorLotseProjekt.Controls.PageRoom.ProjectSettings
{
	public partial class ProjectSettingsUC : System.Web.UI.UserControl
	{
		/// <summary>
		/// Read from session when the control instance is created, which happens once per request;
		/// all handlers use this same reference.
		/// </summary>
		private DocProject _project = SessionState2.GetProject();

		public FontDropDownListUC FontUC
		{
			get { return this.FontDropDownListUc; }
		}

		public View FontsView
		{
			get { return this.View_fonts; }
		}

		public View CurrentView
		{
			get
			{
				return MV_projectSettings.GetActiveView();
			}
			set
			{
				// A view that does not belong to the multiview, or null, is ignored and the active
				// view stays as it is.
				if (MV_projectSettings.Controls.Contains(value))
				{
					MV_projectSettings.SetActiveView(value);
				}
			}
		}

		private void SetFloorPlanLabel(string text)
		{
			if (FloorPlanPage != null)
			{
				FloorPlanPage.InfoText = text;
			}
		}

		public FloorPlan FloorPlanPage
		{
			get { return this.Page as FloorPlan; }
		}

		protected void Page_Load(object sender, EventArgs e)
		{
		}

        protected void FontSaveButton_Click(object sender, EventArgs e)
        {
			if( _project == null || _project.Settings == null )
			{
				return;
			}
			// IsModified is set to the result of the comparison, so saving an unchanged font sets
			// it to false and skips the save.
			_project.IsModified = (FontUC.Font != _project.Settings.Font);
			if (_project.IsModified)
            {
                _project.Settings.Font = FontUC.Font;
				_project.SaveIfModified();
            }
		}

		protected void FontResetButtonID_Click(object sender, EventArgs e)
		{
			if (_project == null || _project.Settings == null)
			{
				return;
			}
			FontUC.Font = _project.Settings.Font;
		}

        protected void PlaceholderSiteTextSaveButton_Click(object sender, EventArgs e)
        {
			if (_project == null || _project.Settings == null)
			{
				return;
			}
			// Works like the font save: an unchanged text clears IsModified and nothing is
			// written.
			_project.IsModified = (PlaceholderSiteTextBox.Text != _project.Settings.PlaceholderSiteText);
			if (_project.IsModified)
            {
                _project.Settings.PlaceholderSiteText = PlaceholderSiteTextBox.Text;
                _project.SaveIfModified();
            }
	    }

		protected void PlaceholderSiteTextResetButtonID_Click(object sender, EventArgs e)
		{
			if (_project == null || _project.Settings == null)
			{
				return;
			}
			PlaceholderSiteTextBox.Text = _project.Settings.PlaceholderSiteText;
		}

		protected override void OnPreRender(EventArgs e)
		{
			// No operation is active while settings are shown, so the delete, copy and paste
			// buttons below are updated with nothing selected.
			SessionState2.SetCurrentOperation(null);
			SetFloorPlanLabel(StringResources.GetProjectOverview());
			FloorPlanPage.UpdateDeleteButton();
			FloorPlanPage.UpdateCopyButton(null);
			FloorPlanPage.UpdatePasteButton(null);
			ButtonStyles.ApplyButtonKind(FloorPlanPage.UndoButton, ButtonStyles.ButtonCommand.Undo);
			ButtonStyles.ApplyButtonKind(FloorPlanPage.RedoButton, ButtonStyles.ButtonCommand.Redo);
			base.OnPreRender(e);
		}

		public void SetCurrentTreeNode(TreeNode node)
		{
			if (node == null)
			{
				return;
			}

			View view = null;

			// Node values not listed here leave view null, which CurrentView ignores, so the
			// current view stays.
			switch (node.Value)
			{
				case Constants.NodeValueLev1FontId:
					view = FontsView;
					if (_project != null && _project.Settings != null)
					{
						this.FontUC.Font = _project.Settings.Font;
					}
					break;
				case Constants.NodeValueLev1PlaceholderSiteTextID:
					view = View_placeholderSiteText;
					if (_project != null && _project.Settings != null)
					{
						this.PlaceholderSiteTextBox.Text = _project.Settings.PlaceholderSiteText;
					}
					break;
			}
			CurrentView = view;
		}
	}
}
