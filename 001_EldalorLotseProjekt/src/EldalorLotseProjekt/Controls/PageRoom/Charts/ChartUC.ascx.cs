/*
 * Charts tab of the floor plan page. Work in progress is kept in the session as the current
 * operation: InsertClicked stores an ElementInfoOperation, and SetCurrentNode stores an edit-mode
 * CopyOperation. The save, delete, paste, undo and redo handlers run these operations through the
 * chart history, then reset the view and rebuild the charts tree from the project. OnInit builds a
 * fixed set of name rows on every request. OnPreRender shows as many rows as the count list
 * selects and styles the page's undo and redo buttons from the chart history.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using BelviVel;
using EldalorLotseProjekt.App_Code.Project.Model;
using EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC;
using EldalorLotseProjekt.Controls.PageRoom.ElementInfos;

namespace EldalorLotseProjekt.Controls.PageRoom.Charts
{
    /// <summary>
    /// The charts tab of the floor plan: inserts charts by name, edits, deletes and pastes them,
    /// with its own undo history, and keeps the charts tree in line with the project.
    /// </summary>
    public class ChartUC : System.Web.UI.UserControl
    {
        protected MultiView MV_Chart;
        protected View View_default;
        protected View View_insert;
        protected DropDownList DDL_number_of_charts;
        protected PlaceHolder PH_charts;
        protected SaveButtonUC InsertSaveBtnUC;
        protected View View_edit;
        protected ChartDetailsUC chartDetailsUC;
        protected Button Btn_Reset;
        protected SaveButtonUC EditSaveBtnUC;

        /// <summary>
        /// Null when the control sits on another page; the tree and button updates are then
        /// skipped.
        /// </summary>
        public FloorPlan FloorPlanPage
        {
            get { return Page as FloorPlan; }
        }

        private DocProject Project
        {
            get { return SessionState2.GetProject(); }
        }

        /// <summary>
        /// Null when the current operation is not a CopyOperation, such as the ElementInfoOperation
        /// of the insert view. Edit save and reset then do nothing.
        /// </summary>
        private CopyOperation CurrentOperation
        {
            get { return SessionState2.GetCurrentOperation() as CopyOperation; }
        }

        /// <summary>
        /// The charts have their own history, so undo and redo here leave the other tabs alone.
        /// </summary>
        private OperationHistory History
        {
            get { return SessionState2.GetChartHistory(); }
        }

        /// <summary>
        /// One name row per possible chart is created on every request, so posted names find
        /// their rows; the count list decides how many are shown.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            for (int i = 0; i < Settings.MaxElementCount; i++)
            {
                ElementInfosUserControlUC row = (ElementInfosUserControlUC)LoadControl(ElementInfosUserControlUC.VirtualPath);
                // The ID depends only on the index, so rows rebuilt on a postback match those of
                // the previous request and receive their posted values.
                row.ID = "ChartInfos" + i;
                // The default name is the unknown text plus the 1-based row number; for example,
                // the third row ends in "_3".
                row.Name = StringResources.GetUnknown() + "_" + (i + 1);
                PH_charts.Controls.Add(row);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The list holds the options "1" to MaxElementCount and is filled only on the
                // first request.
                for (int i = 1; i <= Settings.MaxElementCount; i++)
                {
                    DropDownListExtensions.AddSimpleOption(DDL_number_of_charts, i.ToString());
                }
                UpdateChartsTreeView();
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            int count;
            // A value that does not parse gives 0, which hides every row. Selecting "3" shows rows
            // 0 to 2.
            int.TryParse(DDL_number_of_charts.SelectedValue, out count);
            for (int i = 0; i < PH_charts.Controls.Count; i++)
            {
                PH_charts.Controls[i].Visible = i < count;
            }
            if (FloorPlanPage != null)
            {
                FloorPlanPage.InsertLinkButton.Visible = true;
                // Undo and redo look enabled only while the chart history allows them; otherwise
                // they get the disabled kind.
                if (History != null && History.IsUndoAvailable())
                    ButtonStyles.ApplyButtonState(FloorPlanPage.UndoButton, ButtonStyles.ButtonCommand.Undo, false);
                else
                    ButtonStyles.ApplyButtonKind(FloorPlanPage.UndoButton, ButtonStyles.ButtonCommand.UndoDisabled);
                if (History != null && History.IsRedoAvailable())
                    ButtonStyles.ApplyButtonState(FloorPlanPage.RedoButton, ButtonStyles.ButtonCommand.Redo, false);
                else
                    ButtonStyles.ApplyButtonKind(FloorPlanPage.RedoButton, ButtonStyles.ButtonCommand.RedoDisabled);
            }
            base.OnPreRender(e);
        }

        /// <summary>
        /// A chart node opens the chart for editing; no node shows the empty view.
        /// </summary>
        public void SetCurrentNode(TreeNode selectedNode)
        {
            EldalorDocCsChart chart = null;
            if (Project != null && Project.Charts != null && selectedNode != null && !string.IsNullOrEmpty(selectedNode.Value))
            {
                // The node value is the chart's GUID string, the same value that
                // UpdateChartsTreeView compares with StrGUID.
                chart = Project.Charts.FindByGuid(new Guid(selectedNode.Value)) as EldalorDocCsChart;
            }
            // This also covers a found element that is not a chart.
            if (chart == null)
            {
                SessionState2.SetCurrentOperation(null);
                MV_Chart.SetActiveView(View_default);
                return;
            }
            // The edit operation is kept in the session, so edit save and reset find it on the
            // next postback.
            SessionState2.SetCurrentOperation(new CopyOperation(chart, CopyOperation.EditMode.Edit));
            MV_Chart.SetActiveView(View_edit);
            chartDetailsUC.DataBind();
        }

        public void InsertClicked()
        {
            if (Project == null)
            {
                return;
            }
            // Index 0 is the option "1", so the insert view starts with one visible row.
            DDL_number_of_charts.SelectedIndex = 0;
            foreach (ElementInfosUserControlUC row in PH_charts.Controls)
            {
                // Clears markers left by an earlier failed insert.
                row.NameLabelUC.ShowError = false;
            }
            SessionState2.SetCurrentOperation(new ElementInfoOperation(Project));
            MV_Chart.SetActiveView(View_insert);
        }

        protected void InsertSaveButton_Click(object sender, EventArgs e)
        {
            ElementInfoOperation insertOp = SessionState2.GetCurrentOperation() as ElementInfoOperation;
            if (insertOp == null)
            {
                return;
            }
            List<ElementInfosUserControlUC> rows = new List<ElementInfosUserControlUC>();
            foreach (ElementInfosUserControlUC row in PH_charts.Controls)
            {
                // Rows hidden by the count are not passed to the operation.
                if (row.Visible)
                {
                    rows.Add(row);
                }
            }
            insertOp.SetElementInfos(rows.ToArray());
            // On invalid data the insert view stays open and the operation stays in the session,
            // so the user can correct the names and save again.
            if (insertOp.IsDataValid())
            {
                // Running through the chart history makes the insert undoable from this tab.
                History.ExecuteOperation(insertOp);
                SessionState2.SetCurrentOperation(null);
                MV_Chart.SetActiveView(View_default);
                UpdateChartsTreeView();
            }
        }

        protected void EditSaveButton_Click(object sender, EventArgs e)
        {
            if (CurrentOperation == null || !(CurrentOperation.Element is EldalorDocCsChart))
            {
                return;
            }
            chartDetailsUC.PrepareWorkingCopy();
            chartDetailsUC.LoadInputValues();
            // The save happens only when the page validators pass, the operation's data is valid
            // and the details control does not block it; otherwise the edit view keeps the entered
            // values.
            if (Page.IsValid && CurrentOperation.IsDataValid() && !chartDetailsUC.IsSaveBlocked())
            {
                History.Save(CurrentOperation);
                // A fresh edit operation on the saved element replaces the used one, so further
                // edits start from the saved state.
                SessionState2.SetCurrentOperation(new CopyOperation(CurrentOperation.GetWorkingElement(), CopyOperation.EditMode.Edit));
                UpdateChartsTreeView();
            }
        }

        protected void Btn_Reset_Click(object sender, EventArgs e)
        {
            if (CurrentOperation != null && CurrentOperation.Element is EldalorDocCsChart)
            {
                // Reset throws away the edits by building a new edit operation from the unchanged
                // element and rebinding the details.
                SessionState2.SetCurrentOperation(new CopyOperation(CurrentOperation.Element, CopyOperation.EditMode.Edit));
                chartDetailsUC.DataBind();
            }
        }

        /// <summary>
        /// Deletes the selected chart; the operation comes from the page's delete button.
        /// </summary>
        public void DeleteSelectedElement(EldalorDocOp deleteOp)
        {
            if (deleteOp == null || Project == null || !(deleteOp.Element is EldalorDocCsChart))
            {
                return;
            }
            // The project runs the deletion; going through the chart history makes it undoable.
            deleteOp.Executor = Project;
            History.ExecuteOperation(deleteOp);
            SessionState2.SetCurrentOperation(null);
            MV_Chart.SetActiveView(View_default);
            UpdateChartsTreeView();
        }

        /// <summary>
        /// Pastes the clipboard into the charts when it holds a chart.
        /// </summary>
        public void PasteElement(EldalorDocOp pasteOp)
        {
            ContainerOp containerOp = pasteOp as ContainerOp;
            // The paste happens only when the clipboard accepts the operation's destination;
            // otherwise nothing changes.
            if (containerOp == null || !SessionState2.GetClipboard().CanPaste(containerOp.GetDestination()))
            {
                return;
            }
            // The destination container applies the paste.
            containerOp.Executor = containerOp.GetDestination();
            History.ExecuteOperation(containerOp);
            UpdateChartsTreeView();
        }

        public void UndoClicked()
        {
            if (History != null && History.IsUndoAvailable())
            {
                History.Undo();
                // Any edit or insert in progress is dropped and the default view is shown.
                SessionState2.SetCurrentOperation(null);
                MV_Chart.SetActiveView(View_default);
                UpdateChartsTreeView();
            }
        }

        public void RedoClicked()
        {
            if (History != null && History.IsRedoAvailable())
            {
                History.Redo();
                SessionState2.SetCurrentOperation(null);
                MV_Chart.SetActiveView(View_default);
                UpdateChartsTreeView();
            }
        }

        /// <summary>
        /// Rebuilds the charts tree from the project and selects the chart being edited.
        /// </summary>
        private void UpdateChartsTreeView()
        {
            if (FloorPlanPage == null || FloorPlanPage.ChartsTreeView == null || Project == null || Project.Charts == null)
            {
                return;
            }
            // Read before the tree is cleared. It is empty when no element is being edited, and
            // only a node whose value equals the edited element's GUID is selected.
            string selectedGuid = CurrentOperation != null && CurrentOperation.Element != null ? CurrentOperation.Element.StrGUID : string.Empty;
            FloorPlanPage.ChartsTreeView.Nodes.Clear();
            // Each chart becomes one top-level node, in the order of Project.Charts.Children.
            foreach (EldalorDocBase chart in Project.Charts.Children)
            {
                TreeNode node = TreeNodeBuilder.BuildTree(chart);
                node.Selected = node.Value == selectedGuid;
                FloorPlanPage.ChartsTreeView.Nodes.Add(node);
            }
        }
    }
}
