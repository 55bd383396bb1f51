/*
 * Drives the sheet-configuration panel of the FloorPlan page from the selected node of its
 * SheetConfigurationTreeView and the operation held in SessionState2. This covers which MultiView
 * view is shown, which info text appears and which buttons are enabled. SetCurrentNode reacts to a
 * node selection by storing an edit CopyOperation on the matching part of the project's sheet
 * configuration. InsertClicked replaces that with a FavouritesOperation or FooterQuickLinkOp, and
 * OnPreRender then picks the view from the current operation and the node's Target. Saves,
 * deletes, pastes, undo and redo all go through the sheet-config history and are followed by
 * UpdateSheetCfgTreeView, which rebuilds the footer quick-link nodes from the footer field set in
 * Page_Load.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

using BelviVel;
using EldalorLotseProjekt.App_Code.Project.Model;
using EldalorLotseProjekt.Controls.PageRoom.ElementInfos;
using EldalorLotseProjekt.Controls.SheetConfiguration.Footer;


namespace EldalorLotseProjekt.Controls.SheetConfiguration
{
    public class SheetConfigUC : System.Web.UI.UserControl
    {
        #region Variables

        protected MultiView MV_sheetConfig;
        protected View View_default_favourite;
        protected FavouritesGeneralUC FavouritesGeneralUC;
        protected View View_insert_favourite;
        protected Label LabelInfo;
        protected Label Label1;
        protected DropDownList ddl_number_Of_favourites_items;
        protected PlaceHolder PH_favouritesElements;
        protected Label Label_max_number_of_favourites;
        protected Button ResetBtn;
        protected SaveButtonUC SaveBtnUC;
        protected View View_edith_favourite;
        protected FavouritesCtrlsDetails favouritesCtrlsDetails;
        protected View View_functions;
        protected FunctionsUC FunctionsUC1;
        protected View View_header;
        protected HeaderUC HeaderUC1;
        protected View View_default_quickLink;
        protected View View_details_quickLink;
        protected EditQuickLinkUC editQuickLinkUC;
        protected View View_insert_quickLink;
        protected InsertQuickLinkUC InsertQuickLinkUC1;

        /// <summary>
        /// Set in Page_Load only when the project has a sheet configuration, and null otherwise;
        /// several methods test footer for null before using it.
        /// </summary>
        private EldalorDocFooter footer;
		private EldalorDocFavourites favourites;

        #endregion

        #region PublicProperties


        public MultiView MultiView_SheetConfig
        {
            get { return MV_sheetConfig; }
        }

        public View View_Default_Favourites
        {
            get { return View_default_favourite; }
        }

        public View View_Edit_Favourites
        {
            get { return View_edith_favourite; }
        }

        public View View_Insert_Favourites
        {
            get { return View_insert_favourite; }
        }

        public View View_Functions
        {
            get { return View_functions; }
        }

        public View View_Header
        {
            get { return View_header; }
        }

        public View View_Details_QuickLink
        {
            get { return View_details_quickLink; }
        }

        public View View_Insert_QuickLink
        {
            get { return View_insert_quickLink; }
        }

        /// <summary>
        /// Sets infotext to the floorplan page 
        /// </summary>
        /// <param name="text"></param>
        private void SetInfoText(string text)
        {
            if (FloorPlanPage != null)
                FloorPlanPage.InfoText = text;
        }

        public FloorPlan FloorPlanPage
        {
            get { return this.Page as FloorPlan; }
        }

        public View CurrentView
        {
            get { return MultiView_SheetConfig.GetActiveView(); }
            set { MultiView_SheetConfig.SetActiveView(value); }
        }

        /// <summary>
        /// Reads the project from session on each access. Returns null when there is no project or
        /// sheet configuration, or when its Favourites is not a DocFavourites.
        /// </summary>
        public DocFavourites Favourites
        {
            get
            {
                DocFavourites favouritesGroup = null;
                DocProject project = SessionState2.GetProject();
                if ((project != null) && (project.SheetConfiguartion != null))
                {
                    favouritesGroup = project.SheetConfiguartion.Favourites as DocFavourites;
                }

                return favouritesGroup;
            }
        }

        /// <summary>
        /// This and the next two properties cast the same session operation, so which of them is
        /// non-null depends on the type last stored by SetCurrentNode or InsertClicked.
        /// </summary>
        private FavouritesOperation InsertFavourite
        {
            get { return SessionState2.GetCurrentOperation() as FavouritesOperation; }
        }

        private FooterQuickLinkOp InsertQuickLink
        {
            get { return SessionState2.GetCurrentOperation() as FooterQuickLinkOp; }
        }

        private CopyOperation CurrentCopyOperation
        {
            get { return SessionState2.GetCurrentOperation() as CopyOperation; }
        }

        #endregion


        #region WebControl Events

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The rows are created on every request, postbacks included, so the page can restore
            // their posted values. The ids run UC_InfosElement_0, UC_InfosElement_1 and so on, and
            // only the first row starts visible.
            for (int index = 0; index < DocFavourites.FAVOURITES_MAX_ITEMS; index++)
            {
                ControlInfosUC control = (ControlInfosUC)this.LoadControl(ControlInfosUC.UC_PATH);
                control.ID = "UC_InfosElement_" + index;
                if (string.IsNullOrEmpty(control.Name))
                    control.Name = BelviVel.General.FavouritePanel_GroupName + " " + (index + 1);
                control.Visible = (index == 0);
                PH_favouritesElements.Controls.Add(control);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
			if ((SessionState2.GetProject() != null) && (SessionState2.GetProject().SheetConfiguartion != null))
			{
				footer = SessionState2.GetProject().SheetConfiguartion.Footer;
				favourites = SessionState2.GetProject().SheetConfiguartion.Favourites;
			}

            if (!IsPostBack)
            {
                // Options are added only on the first load and are kept by view state afterwards.
                // OnPreRender and ResetInfoPH rely on item n-1 holding the number n.
                for (int number = 1; number <= DocFavourites.FAVOURITES_MAX_ITEMS; number++)
                {
                    DropDownListExtensions.AddSimpleOption(ddl_number_Of_favourites_items, number.ToString());   
                }

                UpdateSheetCfgTreeView();
            }

            // Reassigned on every request because the child controls are new objects each time, so
            // callbacks set on an earlier request are gone.
            InsertQuickLinkUC1.UpdateQuickLinkTreeView = UpdateSheetCfgTreeView;
            editQuickLinkUC.UpdateQuickLinkTreeView = UpdateSheetCfgTreeView;
        }

        protected void InsertFavouriteSaveButton_Click(object sender, EventArgs e)
        {
            // Every placeholder child, hidden rows included, is passed to the operation; the array
            // type relies on OnInit having added only ControlInfosUC instances.
            ControlInfosUC[] contrInfos = new ControlInfosUC[PH_favouritesElements.Controls.Count];
            PH_favouritesElements.Controls.CopyTo(contrInfos, 0);
            InsertFavourite.SetControlInfos(contrInfos);

            // Only valid input is added to the sheet-config history and clears the form; otherwise
            // the rows keep what the user entered.
            if (InsertFavourite.IsDataValid())
            {
                SessionState2.GetSheetConfigHistory().AddOperation(InsertFavourite);

                ResetInsertFavourite();
            }
        }

        protected void InsertFavouriteResetButton_Click(object sender, EventArgs e)
        {
            ResetInsertFavourite();
        }

        protected void ddl_number_Of_favourites_items_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only errors are cleared here; which rows are visible is worked out later in
            // OnPreRender through ResetInfoPH.
            ResetShowError();
        }

        protected override void OnPreRender(EventArgs e)
        {
			// Without a FloorPlan page the method returns before any view or button is changed.
			if (FloorPlanPage == null)
				return;

            TreeNode node = FloorPlanPage.SheetConfigurationTreeView.SelectedNode;

            // Stays the view when the favourites node is selected, since that branch sets only the
            // info text.
            View selectedView = View_default_favourite;
            // With no node selected, the else branch drops the current operation so that no insert
            // or edit stays in session.
            if (node != null)
            {
                // Operations in progress are checked before the node's Target, so an insert
                // started by InsertClicked shows its insert view whatever the node is.
                if (Favourites != null && InsertFavourite != null)
                {
                    // Je nachdem, wieviele Elemente in den Favouriten vorhanden sind, wird der Übernehmen-Button aktiv bzw. inaktiv
                    for (int number = 0; number < DocFavourites.FAVOURITES_MAX_ITEMS; number++)
                    {
                        // Only as many counts as there are free slots stay enabled. For example,
                        // with a maximum of 5 and 2 existing favourites, items 0 to 2 (the numbers
                        // 1, 2 and 3) are enabled and items 3 and 4 are not.
                        ddl_number_Of_favourites_items.Items[number].Enabled = (number < DocFavourites.FAVOURITES_MAX_ITEMS - Favourites.Children.Count) ? true : false;
                    }

                    // A full favourites list disables save, reset and the count list together.
                    SaveBtnUC.Enabled = (Favourites.Children.Count == DocFavourites.FAVOURITES_MAX_ITEMS) ? false : true;
                    ResetBtn.Enabled = (Favourites.Children.Count == DocFavourites.FAVOURITES_MAX_ITEMS) ? false : true;
                    ddl_number_Of_favourites_items.Enabled = (Favourites.Children.Count == DocFavourites.FAVOURITES_MAX_ITEMS) ? false : true;

                    // Wenn die maximale Anzahl der Favouriten erreicht ist, wird die Listeauswahl zurückgesetzt
                    if (Favourites.Children.Count == DocFavourites.FAVOURITES_MAX_ITEMS)
                        ddl_number_Of_favourites_items.ClearSelection();

                    Label_max_number_of_favourites.Visible = Favourites != null &&
                                                              Favourites.Children.Count == DocFavourites.FAVOURITES_MAX_ITEMS;

                    // Runs after the count list is enabled or cleared, so the visible rows match
                    // the current selection.
                    ResetInfoPH();

                    selectedView = View_Insert_Favourites;
                }
                else if (InsertQuickLink != null)
                {
                    selectedView = View_Insert_QuickLink;
                    SetInfoText(Resources.LocalizedText.ClickPasteSelectQuickLink);
                }
                else if (node.Target == FloorPlanConstants.HEADER_NODE_KEY)
                {
                    selectedView = View_Header;
                    SetInfoText(Resources.LocalizedText.Header_Left5Right);
                }
                else if (node.Target == FloorPlanConstants.FUNCTIONS_NODE_KEY)
                {
                    selectedView = View_Functions;
                    SetInfoText(Resources.LocalizedText.Functions);
                }
                else if (node.Target == FloorPlanConstants.FAVOURITES_NODE_KEY)
                {
                    SetInfoText(Resources.LocalizedText.Favourites);
                } // nodes der Quicklinks zuordnen
                else if (node.Target == FloorPlanConstants.FOOTER_NODE_KEY
                        || node.Target == FloorPlanConstants.FOOTERLEFT_NODE_KEY
                        || node.Target == FloorPlanConstants.FOOTERRIGHT_NODE_KEY)
                {
                    selectedView = View_default_quickLink;
                    SetInfoText(Resources.LocalizedText.ClickPasteSelectQuickLink);
                }
                else if (node.Target == FloorPlanConstants.QUICKLINK_CENTER_NODE_KEY ||
                        node.Target == FloorPlanConstants.FOOTERCENTER_NODE_KEY)
                {                    
                    selectedView = View_Details_QuickLink;
                    SetInfoText(Resources.LocalizedText.TextFieldEbookFavorites);
                }
                else
                {
                    // Any Target not matched above, such as the node of a single favourite, opens
                    // the edit view.
                    selectedView = View_edith_favourite;
                }
            }
            else            
                SessionState2.SetCurrentOperation(null);
            
            // der aktuell ausgewählte view wird gesetzt
            MV_sheetConfig.SetActiveView(selectedView);
            // SetInsertDetailOpEnableState below restyles the same button from CurrentView, so it
            // has to run after the active view is set above.
            ButtonStyles.SetLinkStyleByState(FloorPlanPage.InsertLinkButton, selectedView == View_Insert_Favourites);
            UpdatePasteButton();
            UpdateUndoButton();
            UpdateRedoButton();
            SetInsertDetailOpEnableState();

            base.OnPreRender(e);
        }

        #endregion

        #region Methods

        private void ResetShowError()
        {
            foreach (ControlInfosUC control in PH_favouritesElements.Controls)
            {
                control.ResetShowError();
            }
        }

        /// <summary>
        /// Only the count list and the first row are reset here. The other rows lie at or beyond
        /// the new count of 1, so ResetInfoPH resets and hides them during the next prerender.
        /// </summary>
        private void ResetInsertFavourite()
        {
            ddl_number_Of_favourites_items.SelectedIndex = 0;
            ControlInfosUC firstFavourite = PH_favouritesElements.Controls[0] as ControlInfosUC;
            firstFavourite.TypeDropDownList.SelectedIndex = 0;
            firstFavourite.Name = BelviVel.General.FavouritePanel_GroupName + " " + 1;
            firstFavourite.ResetShowError();
        } 

        /// <summary>
        /// Rebuilds the child nodes of the left, center and right footer nodes from the footer's
        /// quick links, then restores the tree's expanded state around the previously selected
        /// value. Does nothing until Page_Load has set footer.
        /// </summary>
        public void UpdateSheetCfgTreeView()
        {
            if ((FloorPlanPage != null) && (footer != null))
            {
                // Taken before the child nodes are cleared, because clearing can remove the
                // selected node.
                string selNodeValue = (FloorPlanPage.SheetConfigurationTreeView.SelectedNode != null) ? FloorPlanPage.SheetConfigurationTreeView.SelectedNode.Value : string.Empty;

                if (FloorPlanPage.FooterLeftNode != null)
                {
                    FloorPlanPage.FooterLeftNode.ChildNodes.Clear();
                    foreach (EldalorDocQuickLink fdoQuickLink in footer.LeftQuickLinks.Children)
                    {
                        // Fußzeilen.Links
                        FloorPlanPage.FooterLeftNode.ChildNodes.Add(TreeNodeBuilder.BuildTree(fdoQuickLink));
                    }
                    FloorPlanPage.FooterLeftNode.Expand();
                }

                if (FloorPlanPage.FooterCenterNode != null)
                {
                    FloorPlanPage.FooterCenterNode.ChildNodes.Clear();
                    foreach (EldalorDocQuickLink fdoQuickLink in footer.CenterQuickLinks.Children)
                    {
                        // Fußzeilen.Mitte
                        TreeNode node = TreeNodeBuilder.BuildTree(fdoQuickLink);
                        // Center quick-link nodes cannot be selected in the tree.
                        node.SelectAction = TreeNodeSelectAction.None;
                        FloorPlanPage.FooterCenterNode.ChildNodes.Add(node);
                    }
                    FloorPlanPage.FooterCenterNode.Expand();
                }

                if (FloorPlanPage.FooterRightNode != null)
                {
                    FloorPlanPage.FooterRightNode.ChildNodes.Clear();
                    foreach (EldalorDocQuickLink fdoQuickLink in footer.RightQuickLinks.Children)
                    {
                        // Fußzeilen.Rechts
                        FloorPlanPage.FooterRightNode.ChildNodes.Add(TreeNodeBuilder.BuildTree(fdoQuickLink));
                    }
                    FloorPlanPage.FooterRightNode.Expand();
                }

                TreeViewStateStore.RestoreExpandedState(FloorPlanPage.SheetConfigurationTreeView, selNodeValue);
            }
        }

        /// <summary>
        /// Enables the insert link only when the selected node's Value is the favourites key or one
        /// of the three footer column keys. This test uses Value, while OnPreRender tests Target.
        /// </summary>
        private void SetInsertDetailOpEnableState()
        {
            string enableValue = string.Empty;
            if (FloorPlanPage != null && FloorPlanPage.SheetConfigurationTreeView.SelectedNode != null)
            {
                enableValue = FloorPlanPage.SheetConfigurationTreeView.SelectedNode.Value;
            }

            FloorPlanPage.InsertLinkButton.Enabled = (!string.IsNullOrEmpty(enableValue) && ((enableValue == FloorPlanConstants.FAVOURITES_NODE_KEY) || (enableValue == FloorPlanConstants.FOOTERLEFT_NODE_KEY) || (enableValue == FloorPlanConstants.FOOTERCENTER_NODE_KEY) || (enableValue == FloorPlanConstants.FOOTERRIGHT_NODE_KEY)));

            if (!FloorPlanPage.InsertLinkButton.Enabled)
            {
                ButtonStyles.ResetLinkStyleDefault(FloorPlanPage.InsertLinkButton);
            }
            else
            {
                // When enabled, the link is styled as active while either insert view is showing.
                ButtonStyles.SetLinkStyleByState(FloorPlanPage.InsertLinkButton,
                                                  CurrentView == View_Insert_Favourites
                                                  || CurrentView == View_Insert_QuickLink);
            }
        }

        private void UpdatePasteButton()
        {
            // The paste button is refreshed only while a CopyOperation is current; otherwise it
            // keeps its state.
            if (CurrentCopyOperation != null && FloorPlanPage != null && SessionState2.GetProject() != null)
                FloorPlanPage.UpdatePasteButton(CurrentCopyOperation.Element);
        }
        private void UpdateUndoButton()
        {
            // The state is applied only when undo is possible, and the redo check below follows
            // the same rule; otherwise the button is left as it is.
            if (FloorPlanPage != null && FloorPlanPage.UndoButton != null && SessionState2.GetSheetConfigHistory() != null && SessionState2.GetSheetConfigHistory().CanUndo())
                ButtonStyles.ApplyButtonState(FloorPlanPage.UndoButton, ButtonStyles.ButtonCommand.Undo, false);
        }

        private void UpdateRedoButton()
        {
            if (FloorPlanPage != null && FloorPlanPage.RedoButton != null && SessionState2.GetSheetConfigHistory() != null && SessionState2.GetSheetConfigHistory().CanRedo())
                ButtonStyles.ApplyButtonState(FloorPlanPage.RedoButton, ButtonStyles.ButtonCommand.Redo, false);
        }

        /// <summary>
        /// Shows as many rows as the selected count and resets and hides the rest. For example, a
        /// selected value of "3" shows rows 0 to 2, while rows 3 and later get the first type and
        /// their default name and are hidden. A full favourites list sets the limit to -1, so every
        /// row is reset and hidden, and a value that does not parse leaves 0, which also hides
        /// every row.
        /// </summary>
        private void ResetInfoPH()
        {
            int maxElement = 0;
            int.TryParse(ddl_number_Of_favourites_items.SelectedValue, out maxElement);

            // Falls die maximale Anzahl der Elementinfos an Gruppen in der Fav-Leiste erreicht wurde
            // werden keine infos mehr angezeigt, bzw. die Auswahl ist ohnehin schon ausgegraut
            if (Favourites != null && Favourites.Children.Count == DocFavourites.FAVOURITES_MAX_ITEMS)
                maxElement = -1;

            for (int i = 0; i < PH_favouritesElements.Controls.Count; i++)
            {
                // Place Holder mit den ControlsInfosUc
                ControlInfosUC infosControl = PH_favouritesElements.Controls[i] as ControlInfosUC;
                if (infosControl != null)
                {
                    // Setze die sichtbaren Felder zurück
                    if (i >= maxElement)
                    {
                        // Exceptions while resetting a row are swallowed, and its visibility below
                        // is still set.
                        try
                        {
                            infosControl.TypeDropDownList.SelectedIndex = 0;
                            infosControl.Name = BelviVel.General.FavouritePanel_GroupName + " " + (i + 1);
                        }catch (Exception)
                        {
                        }
                    }
                    infosControl.Visible = (i < maxElement);
                }
            }
        }


        public void SetCurrentNode(TreeNode node)
        {
            // A null node only switches to the default favourites view and leaves the current
            // operation as it is.
            if (node == null)
            {
                CurrentView = View_default_favourite;
                return;
            }
            
            // Cleared first, so the quick-link and default branches, which store no operation,
            // leave none current.
            SessionState2.SetCurrentOperation(null);

            // The quick-link key is the hidden target of TreeNodeBuilder, not a constant, so it is
            // tested before the switch.
            if (node.Target == FloorPlanConstants.QUICKLINK_CENTER_NODE_KEY)
            {
                editQuickLinkUC.InitUC(node.Value);
                return;
            }

		    switch (node.Target)
            {
                case FloorPlanConstants.HEADER_NODE_KEY:                    
                    if (SessionState2.GetProject() != null && SessionState2.GetProject().SheetConfiguartion != null)
                    {
                        SessionState2.SetCurrentOperation(new CopyOperation(SessionState2.GetProject().SheetConfiguartion.Header, CopyOperation.EditMode.EDIT));
                        HeaderUC1.OnActivated();
                    }
                    break;

                case FloorPlanConstants.FUNCTIONS_NODE_KEY:
                    if (SessionState2.GetProject() != null && SessionState2.GetProject().SheetConfiguartion != null)
                        SessionState2.SetCurrentOperation(new CopyOperation(SessionState2.GetProject().SheetConfiguartion.Functions, CopyOperation.EditMode.EDIT));
                    break;

                case FloorPlanConstants.FAVOURITES_NODE_KEY:
					// The favourites operation wraps the favourites field set in Page_Load, and
					// FavouritesGeneralUC is activated only after that operation is stored.
					if (footer != null)
					{
						SessionState2.SetCurrentOperation(new CopyOperation(favourites, CopyOperation.EditMode.EDIT));
                        FavouritesGeneralUC.OnActivated();
					}
					break;

                case FloorPlanConstants.FOOTER_NODE_KEY:
                    SessionState2.SetCurrentOperation(new CopyOperation(footer, CopyOperation.EditMode.EDIT));
                    break;

                case FloorPlanConstants.FOOTERLEFT_NODE_KEY:
					if (footer != null)
						SessionState2.SetCurrentOperation(new CopyOperation(footer.LeftQuickLinks, CopyOperation.EditMode.EDIT));
                    break;

                case FloorPlanConstants.FOOTERCENTER_NODE_KEY:
					if (footer != null)
					    SessionState2.SetCurrentOperation(new CopyOperation(footer.CenterQuickLinks, CopyOperation.EditMode.EDIT));
                    // Switches the quick-link editor to its center view even when footer is null.
                    editQuickLinkUC.SetCenterAreaView();
				    break;
				  
                case FloorPlanConstants.FOOTERRIGHT_NODE_KEY:
					if (footer != null)
						SessionState2.SetCurrentOperation(new CopyOperation(footer.RightQuickLinks, CopyOperation.EditMode.EDIT));
                    break;

                default:
                    // Other nodes store no operation and only rebind the favourites details
                    // control.
                    favouritesCtrlsDetails.DataBind();
                    break;
            }
        }

        public void DeleteSelectedElement(EldalorDocOp delOp)
        {
			// Does nothing unless a project, its sheet configuration, the operation and the
			// history are all present.
			if ((SessionState2.GetProject() != null) && (SessionState2.GetProject().SheetConfiguartion != null) && (delOp != null) && (SessionState2.GetSheetConfigHistory() != null))
			{
				delOp.Executor = SessionState2.GetProject();
				// The delete runs against the project, or against the favourites when the edit
				// favourites view is showing.
				if (CurrentView == View_Edit_Favourites)
					delOp.Executor = SessionState2.GetProject().SheetConfiguartion.Favourites;

				SessionState2.GetSheetConfigHistory().AddOperation(delOp);

				UpdateSheetCfgTreeView();
			}
        }

        public void RedoClicked()
        {
            if (SessionState2.GetSheetConfigHistory() != null && SessionState2.GetSheetConfigHistory().CanRedo())
            {
                SessionState2.GetSheetConfigHistory().Redo();
                // After a redo, and likewise after an undo below, the footer nodes are rebuilt so
                // the tree shows the restored state.
                UpdateSheetCfgTreeView();
            }
        }

        public void UndoClicked()
        {
            if (SessionState2.GetSheetConfigHistory() != null && SessionState2.GetSheetConfigHistory().CanUndo())
            {
                SessionState2.GetSheetConfigHistory().Undo();
                UpdateSheetCfgTreeView();
            }
        }

        /// <summary>
        /// Starts an insert operation chosen by the selected node's Value. OnPreRender then shows
        /// the matching insert view, because it checks operations before node targets. Other node
        /// values change nothing.
        /// </summary>
        public void InsertClicked()
        {
            if (FloorPlanPage == null || FloorPlanPage.SheetConfigurationTreeView.SelectedNode == null)
                return;

            string insertOpType = FloorPlanPage.SheetConfigurationTreeView.SelectedNode.Value;

            switch (insertOpType)
            {
                case FloorPlanConstants.FAVOURITES_NODE_KEY:
                    SessionState2.SetCurrentOperation(new FavouritesOperation(SessionState2.GetProject()));
                    break;
                case FloorPlanConstants.FOOTERLEFT_NODE_KEY:
                case FloorPlanConstants.FOOTERCENTER_NODE_KEY:
                case FloorPlanConstants.FOOTER_NODE_KEY:
                case FloorPlanConstants.FOOTERRIGHT_NODE_KEY:
                    SessionState2.SetCurrentOperation(new FooterQuickLinkOp(SessionState2.GetProject()));
                    InsertQuickLinkUC1.DataBind();
                    break;
                default:
                    break;
            }
        }

        public void PasteElement(EldalorDocOp pasteOp)
        {
            // The favourites are the executor while the default favourites view shows, and the
            // project when the current operation's element is a quick-link collection; otherwise
            // the executor set by the caller is kept.
            if (CurrentView == View_Default_Favourites)
                pasteOp.Executor = SessionState2.GetProject().SheetConfiguartion.Favourites;
            else if (SessionState2.GetCurrentOperation().Element is EldalorDocQuickLinks)
                pasteOp.Executor = SessionState2.GetProject();

            SessionState2.GetSheetConfigHistory().AddOperation(pasteOp);

            UpdateSheetCfgTreeView();
        }

        #endregion
    }
}
