/*
 * Edits one footer quick link through a copy operation kept in session as the current operation.
 * InitUC finds the link by GUID, starts an UpdateQuickLink copy operation and binds the form from
 * the original Element. The selection handlers change WorkingElement, the copy being edited. Save
 * checks the copy, records the operation in the sheet-config history, puts the copy in place of
 * the original under the original's GUID, and calls the host's tree-refresh callback. A second
 * view switches the footer's center area on and off.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BelviVel;
using EldalorLotseProjekt.App_Code.Project.Model;

namespace EldalorLotseProjekt.Controls.SheetConfiguration.Footer
{
	public partial class EditQuickLinkUC : System.Web.UI.UserControl
	{
		public QuickLinkUC QuickLink_UC { get { return quickLinkUC; } }

		/// <summary>
		/// Set by the hosting control; called after any change so the quick-link tree view can be
		/// rebuilt. When it is null, nothing is called.
		/// </summary>
		private Action _updateQuickLinkTreeView;

		private Action UpdateQuickLinkTreeViewAction
		{
			get
			{
				return _updateQuickLinkTreeView;
			}
		}

		public Action UpdateQuickLinkTreeView
		{
			set
			{
				_updateQuickLinkTreeView = value;
			}
		}

		public JSALabelUC PositionJsaLabelUC
		{
			get { return Lbl_error_position; }
		}

		private CopyOperation MyExecutor
		{
			get { return SessionState2.GetCurrentOperation() as CopyOperation; }
		}

		public EldalorDocFooter Footer
		{
			get { return SessionState2.GetProject() != null && SessionState2.GetProject().SheetConfiguartion != null ? SessionState2.GetProject().SheetConfiguartion.Footer : null; }
		}

		/// <summary>
		/// The copy the user is editing, as opposed to Element, the original; both come from the
		/// session copy operation and are null for any other kind of element.
		/// </summary>
		public EldalorDocQuickLink WorkingElement
		{
			get { return MyExecutor != null && MyExecutor.GetWorkingElement() is EldalorDocQuickLink ? MyExecutor.GetWorkingElement() as EldalorDocQuickLink : null; }
		}

		public EldalorDocQuickLink Element
		{
			get { return MyExecutor != null && MyExecutor.Element is EldalorDocQuickLink ? MyExecutor.Element as EldalorDocQuickLink : null; }
		}

		protected void Page_Load(object sender, EventArgs e)
		{

		}

		public override void DataBind()
		{
			// The form is filled from the original Element. A controller link selects its
			// function, and a sheet link fills its icon and sheet name.
			if (MyExecutor != null && MyExecutor.Element is EldalorDocQuickLink)
			{
				FillTypeDDl(Element.Type);
				FillAreaDDl(Element.Area);

				switch (Element.Type)
				{
					case Constants.QuickLinkType_Controller :
						FillFunctionDDl(Element.Function);
						break;
					case Constants.QuickLinkType_Sheet :
						if (Element.ImageBlock != null)
						{
							FillIcon(Element.ImageBlock.Source);
						}
						FillSheetName(Element.Name);
						break;
				}

				FillPosition();
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			// The toggle buttons are set only while the center-area view is active: the activate
			// button appears when the center is empty, the deactivate button when it is occupied.
			if( MultiView_AreaQuickLinks.GetActiveView() == View_CenterArea && Footer != null )
			{
				Button_ActivateToggle.Visible = !Footer.IsCenterAreaOccupied;
				Button_deactivateToggle.Visible = Footer.IsCenterAreaOccupied;
			}
			base.OnPreRender(e);
		}

		protected void Button_ActivateToggle_Click1(object sender, EventArgs e)
		{
			if( Footer != null && !Footer.IsCenterAreaOccupied )
			{
				// Switching the center on adds one default sheet link to the center area and then
				// saves the project.
				Footer.Add(new EldalorDocQuickLink(Constants.PortalLibrary, StringResources.GetSheet(), Constants.AreaFooterCenter));
				if (UpdateQuickLinkTreeViewAction != null)
				{
					UpdateQuickLinkTreeViewAction();
				}
				RefreshProject();
			}
		}

		protected void Button_deactivateToggle_Click1(object sender, EventArgs e)
		{
			
			if( Footer != null && Footer.IsCenterAreaOccupied )
			{
				// Switching the center off removes every link in the center area.
				Footer.CenterQuickLinks.Children.Clear();
				if (UpdateQuickLinkTreeViewAction != null)
				{
					UpdateQuickLinkTreeViewAction();
				}
				RefreshProject();
			}
		}

		protected void SaveButton_Click(object sender, EventArgs e)
		{
			if (WorkingElement == null || MyExecutor == null )
			{
				return;
			}
			// The name from the form is copied onto the copy first, so the checks below see the
			// current input.
			WorkingElement.Name = QuickLink_UC.Name;
			
			// Saving needs valid data from the operation, a name (and for a sheet link an icon)
			// and a position above 0.
			if( MyExecutor.IsDataValid() && ExistRequiredProperties() && MyExecutor.Position > 0)
			{
				SessionState2.GetSheetConfigHistory().SaveExecutor(MyExecutor);
				// The history records the operation before the swap. The copy then takes the
				// original's GUID, so it replaces that element instead of appearing as a new one,
				// and ApplyCopyMode applies the change.
				string guidOrigElem = MyExecutor.Element.StrGUID;
				MyExecutor.Element = WorkingElement;
				MyExecutor.Element.StrGUID = guidOrigElem;
				MyExecutor.ApplyCopyMode();

				if (UpdateQuickLinkTreeViewAction != null)
				{
					UpdateQuickLinkTreeViewAction();
				}
			}

			// The markers are set whether or not the save ran. Position entry 0, a missing icon or
			// an empty name each show their error.
			PositionJsaLabelUC.ShowError = DDL_position.SelectedIndex == 0;
			QuickLink_UC.IconLabelUC.ShowError = (WorkingElement.ImageBlock == null || string.IsNullOrEmpty(WorkingElement.ImageBlock.Source));
			QuickLink_UC.SheetJsaLabelUC.ShowError = (string.IsNullOrEmpty(WorkingElement.Name));
		}

		protected void Btn_Reset_Click(object sender, EventArgs e)
		{
			DataBind();
		}

		#region QuickLink_UC Handlers

		protected void Type_SelectedIndexChanged(object sender, EventArgs e)
		{
			if( WorkingElement != null )
			{
				// A controller link takes the selected function and its preview image; a sheet
				// link takes the selected icon.
				WorkingElement.Type = QuickLink_UC.Type;
				switch (WorkingElement.Type)
				{
					case Constants.QuickLinkType_Controller :
						FillPreviewImageOfFunction();
						WorkingElement.Function = QuickLink_UC.Function;
						break;
					case Constants.QuickLinkType_Sheet :
						WorkingElement.ImageBlock.Source = QuickLink_UC.Icon;
						break;
				}
			}
		}

		protected void Area_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (WorkingElement != null && Footer != null)
			{
				WorkingElement.Area = QuickLink_UC.Area;
				switch (WorkingElement.Area)
				{
					case Constants.AreaFooterLeft:
						// Moves the copy under the footer section of the chosen area. Area values
						// not listed here leave the parent unchanged.
						WorkingElement.Parent = Footer.LeftQuickLinks;
						break;
					case Constants.AreaFooterCenter:
						WorkingElement.Parent = Footer.CenterQuickLinks;
						break;
					case Constants.AreaFooterRight:
						WorkingElement.Parent = Footer.RightQuickLinks;
						break;
				}
				// The last argument is true when the copy now has a different parent than the
				// original, so the numbered list is built for a move into another area.
				DropDownListExtensions.FillNumbered(DDL_position, WorkingElement.Parent, !object.ReferenceEquals(this.Element.Parent, WorkingElement.Parent));
				// Entry 0 gives position 0, which Save refuses because it needs a position above
				// 0.
				MyExecutor.Position = DDL_position.SelectedIndex == 0 ? 0 : DDL_position.SelectedIndex;
			}
		}

		protected void Icon_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (WorkingElement != null && WorkingElement.ImageBlock != null)
			{
				WorkingElement.ImageBlock.Source = QuickLink_UC.Icon;
			}
		}

		protected void Function_SelectedIndexChanged(object sender, EventArgs e)
		{
			FillPreviewImageOfFunction();
		}

		#endregion QuickLink_UC Handlers

		protected void DDL_position_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (MyExecutor == null)
			{
				return;
			}

			Lbl_error_position.ShowError = false;
			// Choosing a position clears its error marker and stores the chosen number on the
			// operation.
			MyExecutor.Position = DropDownListExtensions.GetSelectedNumber(DDL_position);
		}

		#region Fill methods for design

		private void FillIcon(string icon)
		{
			QuickLink_UC.Icon = icon;
		}

		private void FillSheetName(string name)
		{
			QuickLink_UC.SheetName = name;
		}

		private void FillFunctionDDl(string value)
		{
			DropDownListExtensions.SelectValue(QuickLink_UC.Function_DDL, value);
		}

		private void FillAreaDDl(string value)
		{
			DropDownListExtensions.SelectValue(QuickLink_UC.Area_DDL, value);
		}

		private void FillTypeDDl(string value)
		{
			DropDownListExtensions.SelectValue(QuickLink_UC.Type_DDL, value);
		}

		private void FillPosition()
		{
			if (Element == null)
			{
				return;
			}
			// The original stays in its own parent, so the list is built with false and its
			// current position is selected.
			DropDownListExtensions.FillNumbered(DDL_position, Element.Parent, false);
			DropDownListExtensions.SelectValue(DDL_position, Element.GetPosition().ToString());
		}

		private bool ExistRequiredProperties()
		{
			bool existProperties = WorkingElement != null && !string.IsNullOrEmpty(WorkingElement.Name);
			if( existProperties && WorkingElement.Type == Constants.QuickLinkType_Sheet )
			{
				// A sheet link also needs an icon source; other types only need a name.
				existProperties = WorkingElement.ImageBlock != null && !string.IsNullOrEmpty(WorkingElement.ImageBlock.Source);
			}
			return existProperties;
		}

		private void RefreshProject()
		{
			DocProject project = SessionState2.GetProject();
			if (project != null)
			{
				project.IsModified = true;
				project.SaveIfModified();
			}
		}
		
		#endregion Fill methods for design

		private void FillPreviewImageOfFunction()
		{
			if (WorkingElement != null)
			{
				WorkingElement.Function = QuickLink_UC.Function;
				DocFunctionConf docFunctionConf = null;
				// A function found in the configuration list sets the copy's preview image; an
				// unknown function leaves the image as it was.
				if (DocFunctionConfs.FunctionConfList.TryGetValue(WorkingElement.Function, out docFunctionConf))
				{
					WorkingElement.ImageBlock.Source = docFunctionConf.ImageSource;
				}
			}
		}

		public void InitUC( string strGuid )
		{
			QuickLink_UC.IconLabelUC.ShowError = false;
			QuickLink_UC.SheetJsaLabelUC.ShowError = false;

			EldalorDocBase eldalorDocBase = null;
			if (Footer != null)
			{
				// new Guid throws on a string that is not a valid GUID. A GUID not found in the
				// footer leaves the operation and view unchanged.
				eldalorDocBase = Footer.FindByGuid(new Guid(strGuid));
			}

			if (eldalorDocBase != null)
			{
				// The new operation becomes the session's current operation before DataBind,
				// because every property that DataBind reads comes from that operation.
				SessionState2.SetCurrentOperation(new CopyOperation(eldalorDocBase, CopyOperation.EditMode.UpdateQuickLink));
				DataBind();
				MultiView_AreaQuickLinks.SetActiveView(View_LeftAndRightArea);
			}
		}

		public void SetCenterAreaView()
		{
			MultiView_AreaQuickLinks.SetActiveView(View_CenterArea);
		}
	}
}
