/*
 * Lets the user add several rooms at once under a chosen building and level. The pending insert is
 * a BuildingStructureOp kept in session as the current operation. InitUC creates that operation
 * and fills the building and level lists, so it must run before the handlers here can work. OnInit
 * recreates a fixed pool of room-name controls on every request, and OnPreRender shows only the
 * first NumberOfElement of them. Save copies the visible names into the operation and validates
 * it. On success it makes the selected level the target and hands the operation to the structure
 * history; on failure it marks the field that failed.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using BelviVel;
using BelviVel.Items;
using BelviVel.Persistence;
using BelviVel.Tools;

using log4net;

using EldalorLotseProjekt.App_Code.App.UI;
using EldalorLotseProjekt.App_Code.Project.Model;
using EldalorLotseProjekt.Controls;
using EldalorLotseProjekt.Controls.PageRoom;

namespace EldalorLotseProjekt.Controls.PageRoom.InsertUCs
{
	public partial class RoomCreationUC : UCCreationBase
	{
		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(RoomCreationUC));

		/// <summary>
		/// Returns null whenever the session's current operation is not a BuildingStructureOp, for
		/// example before InitUC has stored one.
		/// </summary>
		private BuildingStructureOp Exec_InsertRoom
		{ 
			get { return SessionState2.GetCurrentOperation() as BuildingStructureOp; }
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// NumberOfElement finds the count list by this name.
			NumberOfElementsDropDownList.ID = Settings.NumberOfElementsListId;

			// One name control is created per element slot on every request, before view state is
			// restored, so posted values can reach them; only the first NumberOfElement are shown.
			for (int i = 0; i < Settings.MaxElementCount; i++)
			{
				// Each slot is loaded as a separate instance of the same user control, so the pool
				// always holds MaxElementCount slots, visible or not.
				ElementInfos.ElementInfosUserControlUC room2Insert = (ElementInfos.ElementInfosUserControlUC)LoadControl(ElementInfos.ElementInfosUserControlUC.VirtualPath);
				if (room2Insert != null)
				{
					// The ID is fixed by index, so on each postback the posted values and view
					// state go back to the same slot.
					room2Insert.ID = "SingleElementInfos" + i;
					if (string.IsNullOrEmpty(room2Insert.Name))
					{
						// A slot with no name gets a default built from its position; slot index
						// 2, for example, gets the unknown text followed by "_3".
						room2Insert.Name = StringResources.GetUnknown() + "_" + (i + 1);
					}

					// Every slot starts hidden, and OnPreRender decides which ones are shown.
					room2Insert.Visible = false;
					this.Room2InsertPlaceHolder.Controls.Add(room2Insert);
				}
			}
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			log.Debug("RoomCreationUC - START");

			BaseInit();
		}

		/// <summary>
		/// When the building changes, the level list is refilled from that building and the stored
		/// level is cleared, so a level from the previous building is never kept.
		/// </summary>
		protected void BuildingDropDownListID_SelectedIndexChanged(object sender, EventArgs e)
		{
			DropDownList ddList = sender as DropDownList;

			if (SessionState2.GetProject() == null || ddList == null)
			{
				return;
			}

			InitErrorLabels();
			Exec_InsertRoom.SetBuilding(DropDownListExtensions.GetSelectedBuilding(ddList, SessionState2.GetProject()));
			DropDownListExtensions.FillFromContainer(LevelDropDownListID, Exec_InsertRoom.GetBuilding());
			Exec_InsertRoom.SetLevel(null);
		}

		protected void levelDropDownListID_SelectedIndexChanged(object sender, EventArgs e)
		{
			DropDownList ddList = sender as DropDownList;

			// Without a selected building there is no container to look the level up in, so the
			// change is ignored.
			if (Exec_InsertRoom.GetBuilding() == null || ddList == null)
			{
				return;
			}
			InitErrorLabels();
			Exec_InsertRoom.SetLevel(DropDownListExtensions.GetSelectedLevel(ddList, Exec_InsertRoom.GetBuilding()));
		}

		/// <summary>
		/// Reset clears the error markers, sets the count list back to its first entry and resets
		/// the first slot's name. InitUC then replaces the session operation and refills both
		/// lists.
		/// </summary>
		protected void ResetButton_Click(object sender, EventArgs e)
		{
			InitErrorLabels();
			if (NumberOfElementDropDownList != null)
			{
				NumberOfElementDropDownList.SelectedIndex = 0;
			}
			PrepareNameOfElementUCs();
			InitUC();
		}

		protected void SaveButton_Click(object sender, EventArgs e)
		{
			// The names are stored before validation so that IsDataValid checks the names the user
			// just entered.
			Exec_InsertRoom.SetEntryNames(GetNamesFromElementUCs());

			InitErrorLabels();
			if (Exec_InsertRoom.IsDataValid())
			{
				// The selected level becomes the Executor, the container the new rooms are
				// inserted into, before the history saves the operation.
				Exec_InsertRoom.Executor = Exec_InsertRoom.GetLevel();
				SessionState2.GetStructureHistory().SaveExecutor(Exec_InsertRoom);
			}
			else
			{
				ShowErrorMessage();
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);

			// Visibility is only updated while an insert operation exists in session.
			if( Exec_InsertRoom != null )
			{
				UpdateElementUCsVisibility();
			}
		}

		private void UpdateElementUCsVisibility()
		{
			for (int i = 0; i < Room2InsertPlaceHolder.Controls.Count; i++)
			{
				ElementInfos.ElementInfosUserControlUC controlUC = Room2InsertPlaceHolder.Controls[i] as ElementInfos.ElementInfosUserControlUC;
				if (controlUC != null)
				{
					// A slot that is being hidden gets its default name back. If the count drops
					// from 4 to 2, slots 2 and 3 become the unknown text with "_3" and "_4" and
					// are hidden, so they come back with defaults if shown again.
					if (controlUC.Visible && i >= NumberOfElement)
					{
						controlUC.Name = StringResources.GetUnknown() + "_" + (i + 1);
					}
					controlUC.Visible = i < NumberOfElement;
				}
			}
		}

		public void InitUC()
		{
			// Any earlier operation in session is replaced, which throws away its building, level
			// and names.
			SessionState2.SetCurrentOperation(new BuildingStructureOp());

			DropDownListExtensions.FillFromContainer(BuildingDropDownListID, SessionState2.GetProject());
			// Building and level are preselected only when a tree node is selected and the session
			// holds them; otherwise the level list stays empty.
			DropDownListExtensions.FillFromContainer(LevelDropDownListID, null);
			if (SelectedProjectTreeView.SelectedNode != null)
			{
				if (SessionState2.GetBuilding() != null)
				{
					// SelectValue reports whether the session building was in the list; the level
					// list is filled from that building only if it was found.
					bool isBuildingSelected = DropDownListExtensions.SelectValue(BuildingDropDownListID, SessionState2.GetBuilding().StrGUID);
					if (isBuildingSelected)
					{
						DropDownListExtensions.FillFromContainer(LevelDropDownListID, SessionState2.GetBuilding());
						if (SessionState2.GetLevel() != null)
						{
							DropDownListExtensions.SelectValue(LevelDropDownListID, SessionState2.GetLevel().StrGUID);
						}
					}
				}
			}

			PrepareNameOfElementUCs();
		}

		private List<string> GetNamesFromElementUCs()
		{
			List<string> names = new List<string>();
			// Only visible slots are read, in placeholder order, so the first name belongs to the
			// first slot. ShowErrorMessage relies on this order.
			foreach (ElementInfos.ElementInfosUserControlUC controlUC in Room2InsertPlaceHolder.Controls)
			{
				if (controlUC.Visible)
				{
					names.Add(controlUC.Name);
				}
			}
			return names;
		}

		private void PrepareNameOfElementUCs()
		{
			// Only the first slot's name is reset here; the other slots get their defaults when
			// OnPreRender hides them.
			ElementInfos.ElementInfosUserControlUC controlUC = Room2InsertPlaceHolder.Controls[0] as ElementInfos.ElementInfosUserControlUC;

			if (controlUC != null)
			{
				controlUC.Name = StringResources.GetUnknown() + "_" + 1;
			}

		}

		private void ShowErrorMessage()
		{
			// InvalidName01 to InvalidName05 map to slots 0 to 4. A state not listed here sets no
			// marker, but the session is still flagged dirty.
			switch (Exec_InsertRoom.GetValidationState())
			{
				case BuildingStructureOp.BuildingOpState.InvalidName01:
					ShowErrorMessageByElementPosition(0);
					break;
				case BuildingStructureOp.BuildingOpState.InvalidName02:
					ShowErrorMessageByElementPosition(1);
					break;
				case BuildingStructureOp.BuildingOpState.InvalidName03:
					ShowErrorMessageByElementPosition(2);
					break;
				case BuildingStructureOp.BuildingOpState.InvalidName04:
					ShowErrorMessageByElementPosition(3);
					break;
				case BuildingStructureOp.BuildingOpState.InvalidName05:
					ShowErrorMessageByElementPosition(4);
					break;
				case BuildingStructureOp.BuildingOpState.NoBuildingSelected:
					BuildingJSALabelUC.ShowError = true;
					break;
				case BuildingStructureOp.BuildingOpState.NoLevelSelected:
					LevelJSALabelUC.ShowError = true;
					break;
			}
			SessionState2.SetIsDirty(true);
		}

		private void ShowErrorMessageByElementPosition(int elementPos)
		{
			ElementInfos.ElementInfosUserControlUC controlUC = Room2InsertPlaceHolder.Controls[elementPos] as ElementInfos.ElementInfosUserControlUC;
			if (controlUC == null)
			{
				return;
			}
			controlUC.NameLabelUC.ShowError = true;
		}

		/// <summary>
		/// Clears every name marker, the building and level markers and the dirty flag. If a child
		/// of the placeholder is not a slot control, the method returns at that child, and
		/// everything after it stays unchanged.
		/// </summary>
		private void InitErrorLabels()
		{
			for (int i = 0; i < Room2InsertPlaceHolder.Controls.Count; i++)
			{
				ElementInfos.ElementInfosUserControlUC controlUC = Room2InsertPlaceHolder.Controls[i] as ElementInfos.ElementInfosUserControlUC;
				if (controlUC == null)
				{
					return;
				}
				controlUC.NameLabelUC.ShowError = false;
			}
			BuildingJSALabelUC.ShowError = false;
			LevelJSALabelUC.ShowError = false;
			SessionState2.SetIsDirty(false);
		}
	}
}
