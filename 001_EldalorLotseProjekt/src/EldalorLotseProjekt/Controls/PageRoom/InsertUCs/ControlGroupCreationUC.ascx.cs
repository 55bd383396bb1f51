using System;
using System.Collections.Generic;

using EldalorLotseProjekt.App_Code.App.UI;

namespace EldalorLotseProjekt.Controls.PageRoom.InsertUCs
{
	/// <summary>
	/// Inserts up to five control groups into the room selected in the tree, as RoomCreationUC
	/// inserts rooms into a level.
	/// </summary>
	public partial class ControlGroupCreationUC : UCCreationBase
	{
		private RoomStructureOp Exec_InsertGroup
		{
			get { return SessionState2.GetCurrentOperation() as RoomStructureOp; }
		}

		/// <summary>
		/// One name row per element slot on every request, before view state is restored, as in
		/// RoomCreationUC; only the first NumberOfElement are shown.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			NumberOfElementsDropDownList.ID = Settings.NumberOfElementsListId;
			for (int i = 0; i < Settings.MaxElementCount; i++)
			{
				ElementInfos.ElementInfosUserControlUC group2Insert = (ElementInfos.ElementInfosUserControlUC)LoadControl(ElementInfos.ElementInfosUserControlUC.VirtualPath);
				group2Insert.ID = "SingleElementInfos" + i;
				group2Insert.Visible = false;
				Group2InsertPlaceHolder.Controls.Add(group2Insert);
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

		protected void SaveButton_Click(object sender, EventArgs e)
		{
			Exec_InsertGroup.SetNames(GetNamesFromElementUCs());

			InitErrorLabels();
			if (Exec_InsertGroup.IsDataValid())
			{
				// The selected room becomes the container the groups are inserted into.
				Exec_InsertGroup.Executor = Exec_InsertGroup.GetRoom();
				SessionState2.GetStructureHistory().SaveExecutor(Exec_InsertGroup);
			}
			else
			{
				ShowErrorMessage();
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (Exec_InsertGroup != null)
			{
				for (int i = 0; i < Group2InsertPlaceHolder.Controls.Count; i++)
				{
					Group2InsertPlaceHolder.Controls[i].Visible = i < NumberOfElement;
				}
			}
		}

		/// <summary>
		/// Starts a fresh operation on the session's building, level and room, with one row of
		/// default names.
		/// </summary>
		public void InitUC()
		{
			SessionState2.SetCurrentOperation(new RoomStructureOp());
			RoomNameLabel.Text = SessionState2.GetRoom() != null ? SessionState2.GetRoom().Name : string.Empty;
			NumberOfElementDropDownList.SelectedIndex = 0;
			for (int i = 0; i < Group2InsertPlaceHolder.Controls.Count; i++)
			{
				((ElementInfos.ElementInfosUserControlUC)Group2InsertPlaceHolder.Controls[i]).Name = StringResources.GetUnknown() + "_" + (i + 1);
			}
			InitErrorLabels();
		}

		private List<string> GetNamesFromElementUCs()
		{
			List<string> names = new List<string>();
			foreach (ElementInfos.ElementInfosUserControlUC controlUC in Group2InsertPlaceHolder.Controls)
			{
				if (controlUC.Visible)
				{
					names.Add(controlUC.Name);
				}
			}
			return names;
		}

		/// <summary>
		/// InvalidName1 to InvalidName5 mark rows 0 to 4; a missing building, level or room marks
		/// the room.
		/// </summary>
		private void ShowErrorMessage()
		{
			RoomStructureOp.RoomOpState state = Exec_InsertGroup.GetValidationState();
			if (state >= RoomStructureOp.RoomOpState.InvalidName1 && state <= RoomStructureOp.RoomOpState.InvalidName5)
			{
				((ElementInfos.ElementInfosUserControlUC)Group2InsertPlaceHolder.Controls[state - RoomStructureOp.RoomOpState.InvalidName1]).NameLabelUC.ShowError = true;
			}
			else
			{
				RoomJSALabelUC.ShowError = true;
			}
			SessionState2.SetIsDirty(true);
		}

		private void InitErrorLabels()
		{
			foreach (ElementInfos.ElementInfosUserControlUC controlUC in Group2InsertPlaceHolder.Controls)
			{
				controlUC.NameLabelUC.ShowError = false;
			}
			RoomJSALabelUC.ShowError = false;
			SessionState2.SetIsDirty(false);
		}
	}
}
