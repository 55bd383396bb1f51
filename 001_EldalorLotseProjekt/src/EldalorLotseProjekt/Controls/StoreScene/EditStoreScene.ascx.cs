/*
 * Edits a store scene through the CopyOperation held in SessionState2, pairing a details control
 * with PositionAndOptionsUc for the scene's position. Element is the scene the operation was
 * started on, and ElementExecutor is its working copy. A save checks position, details and page
 * validity, then adds the operation to the store scene history. It next swaps connection names
 * between original and copy unless the scene sits in a control group, and then starts a fresh copy
 * operation on the saved working element. The UpdateStoreSceneTreeView callback lets the host
 * refresh its tree with the saved scene's parent.
 */
using System;
using BelviVel;
using EldalorLotseProjekt.App_Code.BuildingStructure.Controls.Util;

namespace EldalorLotseProjekt.Controls.StoreScene
{
	public class EditStoreScene : System.Web.UI.UserControl
	{
		protected EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.StoreSceneDetailsUC StoreSceneDetailsUC;
		protected EldalorLotseProjekt.Controls.SheetConfiguration.PositionAndOptionsUc PositionAndOptionsUc;

		/// <summary>
		/// The scene the current operation was started on; null when no CopyOperation is current or
		/// its element is not a store scene.
		/// </summary>
		private EldalorDocStoreScene Element
		{
			get
			{
				if (CurrentOperation != null)
					return CurrentOperation.Element as EldalorDocStoreScene;
				else
					return null;
			}
		}

		/// <summary>
		/// The operation's working copy, which the details control edits and which becomes the new
		/// base after a save.
		/// </summary>
		private EldalorDocStoreScene ElementExecutor
		{
			get
			{
				if (CurrentOperation != null)
					return CurrentOperation.GetWorkingElement() as EldalorDocStoreScene;
				else
					return null;
			}
		}

		protected string InfoText
		{
			set
			{
				// Ignored when the page is not a FloorPlan.
				if (this.Page is FloorPlan)
					((FloorPlan) this.Page).InfoText = value;
			}
		}

		private CopyOperation CurrentOperation
		{
			get { return SessionState2.GetCurrentOperation() as CopyOperation; }
		}

        private System.Action<EldalorDocStoreScenes> updateStoreSceneTreeView;
        public System.Action<EldalorDocStoreScenes> UpdateStoreSceneTreeView
        {
            get { return updateStoreSceneTreeView; }
            set { updateStoreSceneTreeView = value; }
        }

		#region === Page Events ===

		protected void Page_Load(object sender, EventArgs e)
		{
		}

		protected void ResetButton_Click(object sender, EventArgs e)
		{
			// Discards edits by starting a new COPY operation on the original scene and copying
			// its position, so HasPositionError passes and the drop-down shows the current place.
			SessionState2.SetCurrentOperation(new CopyOperation(Element, CopyOperation.EditMode.COPY));
			CurrentOperation.Position = Element.GetPosition();
			DataBind();
		}

		/// <summary>
		/// Binds only the two child controls; base.DataBind is not called.
		/// </summary>
		public override void DataBind()
		{
			StoreSceneDetailsUC.DataBind();
			PositionAndOptionsUc.DropDownListsDataBind();
		}

		protected void SaveButton_Click(object sender, EventArgs e)
		{
			if (!PositionAndOptionsUc.HasPositionError())
			{
				// The working copy is prepared before the input values are loaded into it.
				StoreSceneDetailsUC.PrepareWorkingCopy();
				StoreSceneDetailsUC.LoadInputValues();
				if (Page.IsValid && CurrentOperation != null && CurrentOperation.IsDataValid()
					&& !IsSaveBlocked())
				{
                    SessionState2.GetStoreSceneHistory().AddOperation(CurrentOperation);
					
					// Connection names are swapped between the original and the working copy only
					// for scenes whose parent is not a EldalorDocControlGroup.
					if (!(Element.Parent is EldalorDocControlGroup))
				    {
				        ControlsUtil.SwapConnection(Element.ConnectionName,
				                                    ElementExecutor.ConnectionName);
				    }

                    // The saved working copy becomes the element of a fresh operation, so further
                    // edits start from the saved state.
                    SessionState2.SetCurrentOperation(new CopyOperation(ElementExecutor, CopyOperation.EditMode.COPY));
                    
                    if (UpdateStoreSceneTreeView != null)
					{
                        UpdateStoreSceneTreeView(ElementExecutor.Parent as EldalorDocStoreScenes);
					}
				}
				else
				{
					// Any failed check or blocked save shows the alert and keeps the current
					// operation and its edits.
					InfoText = Resources.LocalizedText.AlertFiled;
				}
			}
		}

		#endregion

		private bool IsSaveBlocked()
		{
			return StoreSceneDetailsUC.IsSaveBlocked();
		}
	}
}
