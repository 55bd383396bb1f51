/*
 * Hosts the details editor of a favourites control together with its position and options
 * settings. Save runs the details control's own save operation after pointing the session copy
 * operation at the project's favourites container. Reset re-creates that control's working copy
 * and binds both parts again.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BelviVel;
using BelviVel.Items;

using EldalorLotseProjekt.Controls.PageRoom.DetailsUCs;
using EldalorLotseProjekt.App_Code.Project.Model;

namespace EldalorLotseProjekt.Controls.SheetConfiguration
{
	public partial class FavouritesCtrlsDetails : System.Web.UI.UserControl
	{
		private CopyOperation MyExecutor
		{
			get
			{
				return SessionState2.GetCurrentOperation() as CopyOperation;
			}
		}

		protected void Page_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Binds both child controls, including the position and options dropdown lists, so a reset
		/// shows the reloaded values.
		/// </summary>
		public override void DataBind()
		{
			eldalorDocCtrlUC.DataBind();
			positionAndOptionsUc.DropDownListsDataBind();
		}

		protected void CtrlDetailsSaveButton_Click(object sender, EventArgs e)
		{
			// Saving needs a current details control and no position error; otherwise nothing
			// happens.
			if( eldalorDocCtrlUC.GetCurrentDetails() != null && eldalorDocCtrlUC.GetCurrentDetails().GetUserControl() != null
				&& !positionAndOptionsUc.HasPositionError())
			{
				if (MyExecutor != null)
				{
					// The favourites container is set as the executor before ExecuteSaveOp runs.
					MyExecutor.Executor = SessionState2.GetProject().SheetConfiguartion.Favourites;
				}
				eldalorDocCtrlUC.GetCurrentDetails().GetUserControl().ExecuteSaveOp();
			}
		}

		protected void CtrlDetailsResetButton_Click(object sender, EventArgs e)
		{
			if (eldalorDocCtrlUC.GetCurrentDetails() != null && eldalorDocCtrlUC.GetCurrentDetails().GetUserControl() != null)
			{
				// Throws away the edits and builds a fresh working copy, then binds again so the
				// form shows it.
				eldalorDocCtrlUC.GetCurrentDetails().GetUserControl().InitializeWorkingCopy();
				DataBind();
			}
		}
	}
}
