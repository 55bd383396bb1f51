using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

using EldalorLotseProjekt.App_Code.App.UI;

namespace EldalorLotseProjekt.Controls.PageRoom.InsertUCs
{
	/// <summary>
	/// Inserts a building with up to five levels, each with its number of flats, into the project,
	/// as RoomCreationUC inserts rooms into a level.
	/// </summary>
	public partial class BuildingCreationUC : UCCreationBase
	{
		private KeyValueValidationOp Exec_InsertBuilding
		{
			get { return SessionState2.GetCurrentOperation() as KeyValueValidationOp; }
		}

		/// <summary>
		/// One level row (a name and, inside it, the list "FlatCount" of 0 to RetryCount flats) per
		/// element slot on every request, before view state is restored, as in RoomCreationUC; only
		/// the first NumberOfElement are shown.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			NumberOfElementsDropDownList.ID = Settings.NumberOfElementsListId;
			for (int i = 0; i < Settings.MaxElementCount; i++)
			{
				ElementInfos.ElementInfosUserControlUC level2Insert = (ElementInfos.ElementInfosUserControlUC)LoadControl(ElementInfos.ElementInfosUserControlUC.VirtualPath);
				level2Insert.ID = "SingleElementInfos" + i;
				level2Insert.Visible = false;
				DropDownList flats = new DropDownList { ID = "FlatCount" };
				for (int count = 0; count <= Settings.MaxElementCount; count++)
				{
					flats.Items.Add(count.ToString());
				}
				level2Insert.Controls.Add(flats);
				Level2InsertPlaceHolder.Controls.Add(level2Insert);
			}
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			BaseInit();
		}

		protected void ResetButton_Click(object sender, EventArgs e)
		{
			InitUC();
		}

		/// <summary>
		/// The visible rows give the level names in order, each with its number of flats.
		/// </summary>
		protected void SaveButton_Click(object sender, EventArgs e)
		{
			Dictionary<string, int> entryCounts = new Dictionary<string, int>();
			foreach (ElementInfos.ElementInfosUserControlUC controlUC in Level2InsertPlaceHolder.Controls)
			{
				if (controlUC.Visible)
				{
					entryCounts[controlUC.Name] = Convert.ToInt32(((DropDownList)controlUC.FindControl("FlatCount")).SelectedValue);
				}
			}
			Exec_InsertBuilding.SetName(BuildingNameTextBox.Text);
			Exec_InsertBuilding.SetEntryCounts(entryCounts);

			InitErrorLabels();
			if (Exec_InsertBuilding.IsDataValid())
			{
				// The project is the container the building is inserted into.
				Exec_InsertBuilding.Executor = Exec_InsertBuilding.CurrentProject;
				SessionState2.GetStructureHistory().SaveExecutor(Exec_InsertBuilding);
			}
			else
			{
				ShowErrorMessage();
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (Exec_InsertBuilding != null)
			{
				for (int i = 0; i < Level2InsertPlaceHolder.Controls.Count; i++)
				{
					Level2InsertPlaceHolder.Controls[i].Visible = i < NumberOfElement;
				}
			}
		}

		/// <summary>
		/// Starts a fresh operation on the session's project, with default names and no flats.
		/// </summary>
		public void InitUC()
		{
			SessionState2.SetCurrentOperation(new KeyValueValidationOp(SessionState2.GetProject()));
			BuildingNameTextBox.Text = StringResources.GetUnknown();
			NumberOfElementDropDownList.SelectedIndex = 0;
			for (int i = 0; i < Level2InsertPlaceHolder.Controls.Count; i++)
			{
				ElementInfos.ElementInfosUserControlUC controlUC = (ElementInfos.ElementInfosUserControlUC)Level2InsertPlaceHolder.Controls[i];
				controlUC.Name = StringResources.GetUnknown() + "_" + (i + 1);
				((DropDownList)controlUC.FindControl("FlatCount")).SelectedIndex = 0;
			}
			InitErrorLabels();
		}

		/// <summary>
		/// InvalidEntry1 to InvalidEntry5 mark level rows 0 to 4; an invalid building name or a
		/// missing project marks the building.
		/// </summary>
		private void ShowErrorMessage()
		{
			KeyValueValidationOp.KeyValueValidationState state = Exec_InsertBuilding.GetValidationState();
			if (state >= KeyValueValidationOp.KeyValueValidationState.InvalidEntry1 && state <= KeyValueValidationOp.KeyValueValidationState.InvalidEntry5)
			{
				((ElementInfos.ElementInfosUserControlUC)Level2InsertPlaceHolder.Controls[state - KeyValueValidationOp.KeyValueValidationState.InvalidEntry1]).NameLabelUC.ShowError = true;
			}
			else
			{
				BuildingJSALabelUC.ShowError = true;
			}
			SessionState2.SetIsDirty(true);
		}

		private void InitErrorLabels()
		{
			foreach (ElementInfos.ElementInfosUserControlUC controlUC in Level2InsertPlaceHolder.Controls)
			{
				controlUC.NameLabelUC.ShowError = false;
			}
			BuildingJSALabelUC.ShowError = false;
			SessionState2.SetIsDirty(false);
		}
	}
}
