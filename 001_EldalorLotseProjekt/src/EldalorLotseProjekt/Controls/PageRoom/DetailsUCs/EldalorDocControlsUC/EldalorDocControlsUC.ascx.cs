using EldalorLotseProjekt.App_Code.BuildingStructure.Controls.UI;
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelviVel;
using EldalorLotseProjekt.App_Code.Project.Model;
using EldalorLotseProjekt.App_Code.Preview;
using System.Web.UI.WebControls.WebParts;
using AjaxControlToolkit;
using System.Web.UI.HtmlControls;
using EldalorLotseProjekt.Controls.PageRoom.DiversUC;

namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    /// <summary>
    /// Control Details UC, all Control Details are their own UC and are displayed here if selected.
    /// </summary>
    public partial class EldalorDocCtrlUC : System.Web.UI.UserControl
    {
        #region Members

        /// <summary>
        /// Indicates which EldalorDocControl is selected at the moment.
        /// </summary>
        private string selectedGuid = string.Empty;

        private DocProject project;

        /// <summary>
        /// UI of the currently displayed EldalorDocControl.
        /// </summary>
        private ViewBinding currentlyDisplayedUI;
        /// <summary>
        /// Indicates where the control is opened from (Project Tree or Preview).
        /// </summary>
        private bool _isFromProjectTree;
        /// <summary>
        /// Indicates where the control is opened from (Sheet configuration).
        /// </summary>
        private bool _isFromSheetConfiguration;
        /// <summary>
        /// The main FloorPlanPage in the master file (PageRoom)
        /// </summary>
        private FloorPlan floorPlanPage;
        /// <summary>
        /// The currently selected node (sheet) in the sheet tree view.
        /// </summary>
        private TreeNode selectedTreeNode;
        #endregion

        #region Properties

        /// <summary>
        /// The currently selected node (sheet) in the sheet tree view.
        /// </summary>
        public TreeNode SelectedTreeNode
        {
            get { return selectedTreeNode; }
            set { selectedTreeNode = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method maps all EldalorDocControlUIs to the EldalorDocControlUC.
        /// If a new EldalorDocControl is implemented mapping must be added in this method!!
        /// </summary>
        internal Dictionary<string, ViewBinding> BuildDetailsMap()
        {
            // The map is rebuilt on every call and holds no state, so each call returns fresh
            // bindings to the same views and user controls.
            Dictionary<string, ViewBinding> dictionary = new Dictionary<string, ViewBinding>();
            ViewBinding basicRefValueDetailsMapping = new ViewBinding(this.BasicRefValueDetailsViewID, setSelectedEldalorDocControl, this.basicRefValueDetailsUC);
            ViewBinding basicRefValueOffsetDetailsMapping = new ViewBinding(this.BasicRefValueOffsetDetailsViewID, setSelectedEldalorDocControl, this.basicRefValueOffsetDetailsUC);
            ViewBinding dimmerDetailsMapping = new ViewBinding(this.DimmerDetailsViewID, setSelectedEldalorDocControl, this.dimmerDetailsUC);
            ViewBinding slatBlindDetailsMapping = new ViewBinding(this.SlatBlindDetailsViewID, setSelectedEldalorDocControl, this.slatBlindDetailsUC);
            ViewBinding switchDetailsMapping = new ViewBinding(this.SwitchDetailsViewID, setSelectedEldalorDocControl, this.switchDetailsUC);
            ViewBinding multiReadOnlyDetailsMapping = new ViewBinding(this.MultiReadOnlyDetailsViewID, setSelectedEldalorDocControl, this.multiReadOnlyDetailsUC);
            ViewBinding blindDetailsMapping = new ViewBinding(this.BlindControlDetailsViewID, setSelectedEldalorDocControl, this.blindDetailsUC);
            ViewBinding ctrlModeDetailsMapping = new ViewBinding(this.CtrlModeDetailsViewID, setSelectedEldalorDocControl, this.controlModeDetailsUC);
            ViewBinding binaryDisplayDetailsMapping = new ViewBinding(this.View_BinaryDisplayDetails, setSelectedEldalorDocControl, this.binaryDisplayDetailsUC);
            ViewBinding timeSwitchDetailsMapping = new ViewBinding(this.View_TimeSwitchDetails, setSelectedEldalorDocControl, this.timeSwitchDetailsUc);
            ViewBinding chartDetailsMapping = new ViewBinding(this.View_ChartDetails, setSelectedEldalorDocControl, this.chartDetailsUC);
            ViewBinding colourControlDetailsMapping = new ViewBinding(this.View_ColourControl, setSelectedEldalorDocControl, colourControlDetailsUC);
            ViewBinding tunableWhiteControlDetailsMapping = new ViewBinding(this.View_TunableWhiteControl, setSelectedEldalorDocControl, tunableWhiteControlDetailsUC);
            ViewBinding dimmerKnobDetailsMapping = new ViewBinding(this.View_DimmerKnobControl, setSelectedEldalorDocControl, dimmerKnobDetailsUC);
            ViewBinding analogKnobDetailsMapping = new ViewBinding(this.View_AnalogKnobControl, setSelectedEldalorDocControl, analogKnobUC);
            ViewBinding StoreSceneDetailsMapping = new ViewBinding(this.View_StoreSceneControl, setSelectedEldalorDocControl, storeSceneDetailsUC);
            #region Add EldalorDocContol
            // Dictionary.Add throws on a duplicate key, so every tree node constant must be
            // distinct and be added only once.
            dictionary.Add(FloorPlan.BASIC_REF_VALUE_TREE_NODE_VALUE, basicRefValueDetailsMapping);
            dictionary.Add(FloorPlan.BASIC_REF_VALUE_OFFSET_TREE_NODE_VALUE, basicRefValueOffsetDetailsMapping);
            dictionary.Add(FloorPlan.DIMMER_TREE_NODE_VALUE, dimmerDetailsMapping);
            dictionary.Add(FloorPlan.SLAT_BLIND_TREE_NODE_VALUE, slatBlindDetailsMapping);
            dictionary.Add(FloorPlan.SWITCH_TREE_NODE_VALUE, switchDetailsMapping);
            dictionary.Add(FloorPlan.MULTI_READONLY_TREE_NODE_VALUE, multiReadOnlyDetailsMapping);
            dictionary.Add(FloorPlan.BLIND_TREE_NODE_VALUE, blindDetailsMapping);
            dictionary.Add(FloorPlan.CTRL_MODE_TREE_NODE_VALUE, ctrlModeDetailsMapping);
            dictionary.Add(FloorPlan.BINARY_DISPLAY_TREE_NODE_VALUE, binaryDisplayDetailsMapping);
            dictionary.Add(FloorPlan.TIME_SWITCH_TREE_NODE_VALUE, timeSwitchDetailsMapping);
            dictionary.Add(FloorPlan.CHART_TREE_NODE_VALUE, chartDetailsMapping);
            dictionary.Add(FloorPlan.COLOUR_CONTROL_TREE_NODE_VALUE, colourControlDetailsMapping);
            dictionary.Add(FloorPlan.TUNABLE_WHITE_CONTROL_TREE_NODE_VALUE, tunableWhiteControlDetailsMapping);
            dictionary.Add(FloorPlan.DIMMER_KNOB_TREE_NODE_VALUE, dimmerKnobDetailsMapping);
            dictionary.Add(FloorPlan.ANALOG_KNOB_TREE_NODE_VALUE, analogKnobDetailsMapping);
            dictionary.Add(FloorPlan.STORE_SCENE_TREE_NODE_VALUE, StoreSceneDetailsMapping);
            #endregion
            return dictionary;
        }

        /// <summary>
        /// return the currentlyDisplayedUI.
        /// </summary>
        internal ViewBinding GetCurrentDetails()
        {
            return currentlyDisplayedUI;
        }

        #region eventhandlers
        /// <summary>
        /// Runs before DataBind and OnPreRender, so the page, project and caller kind are known
        /// before any binding is chosen.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.floorPlanPage = this.Page as FloorPlan;
            project = SessionState2.GetProject();
            // The parent decides the source: project tree parent reads the project, favourites
            // parent reads the sheet configuration favourites.
            _isFromProjectTree = this.Parent is EldalorDocCtrlsDetails;
            _isFromSheetConfiguration = this.Parent is SheetConfiguration.FavouritesCtrlsDetails;
            setCurrentlyDisplayedUI();
        }
        #endregion
        #region overridden methods
        /// <summary>
        /// Leaves the view untouched when no node is selected or the node's target has no mapping.
        /// </summary>
        public override void DataBind()
        {
            // Recomputed here because DataBind can run on a postback before Page_Load has set the
            // binding.
            setCurrentlyDisplayedUI(); //after unnecessary postback due to autopostbacks of validation, the UI must find the project!!
            if (currentlyDisplayedUI == null)
            {
                return;
            }
            else
            {
                // The presenter is setSelectedEldalorDocControl, so it stores the control and a new
                // CopyOperation in session before the details control binds.
                if (currentlyDisplayedUI.GetPresenter() != null)
                    currentlyDisplayedUI.GetPresenter().Invoke(selectedGuid);
                if (currentlyDisplayedUI.GetUserControl() != null)
                    currentlyDisplayedUI.GetUserControl().DataBind();
            }
        }

        /// <summary>
        /// Rebinding is skipped only while a CopyOperation for this same guid is active, so edits
        /// in progress are not overwritten by the stored element.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            //if the selected eldalor doc object has been changed on Preview Page
            if (SessionState2.GetCurrentOperation() == null
                || !(SessionState2.GetCurrentOperation() is CopyOperation)
                || SessionState2.GetCurrentOperation().Element.StrGUID != this.selectedGuid
                )
            {
                DataBind();
            }
            // During an active copy operation the matching view is still reactivated, because
            // rebinding was skipped.
            if (currentlyDisplayedUI != null && SessionState2.GetCurrentOperation() is CopyOperation)
            {
                this.MV_CtrlDetails.SetActiveView(currentlyDisplayedUI.GetView());
            }
            base.OnPreRender(e);
        }
        #endregion
        #region privateHelper
        /// <summary>
        /// Sets the currently displayed EldalorDocControl UI to the selected one from the project tree view.
        /// </summary>
        private void setCurrentlyDisplayedUI()
        {
            // Clears SelectedTreeNode first, so a stale node from an earlier request is never
            // reused.
            getTheSelectedTreeViewNode();
            if (SelectedTreeNode == null)
            {
                currentlyDisplayedUI = null;
                return;
            }
            // The node's Target holds the control type key and its Value holds the control guid.
            string key = SelectedTreeNode.Target.ToString();
            selectedGuid = SelectedTreeNode.Value;
            //Dictionary contains the Key EldalorDocControls.XXXX_TREE_NODE_VALUE ('XXXX' is a Constant Method in FloorPlan page)
            if (BuildDetailsMap().ContainsKey(key))
                BuildDetailsMap().TryGetValue(key, out currentlyDisplayedUI);
            else
                currentlyDisplayedUI = null;
        }
        /// <summary>
        /// sets SelectedTreeNode to the tree node instance which is selected by the user
        /// </summary>
        private void getTheSelectedTreeViewNode()
        {
            SelectedTreeNode = null;
            if (this.floorPlanPage != null)
            {
                if (_isFromProjectTree && this.floorPlanPage.ProjectTreeView != null)
                {
                    SelectedTreeNode = this.floorPlanPage.ProjectTreeView.SelectedNode;
                }
                else if (_isFromSheetConfiguration && this.floorPlanPage.SheetConfigurationTreeView != null)
                {
                    // The favourites are read from the third root node of the sheet configuration
                    // tree; Nodes[2] throws if the tree has fewer roots.
                    TreeNode favouritesNode = floorPlanPage.SheetConfigurationTreeView.Nodes[2];
                    // Only direct children are searched, and the first selected child wins.
                    foreach (TreeNode favouriteNode in favouritesNode.ChildNodes)
                    {
                        if (favouriteNode.Selected)
                        {
                            SelectedTreeNode = favouriteNode;
                            break;
                        }
                    }
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Used in all UIs (UCs)
        /// </summary>
        /// <param name="guidString">Must be Unique</param>
        private void setSelectedEldalorDocControl(String guidString)
        {
            // Stays null when the caller is neither the project tree nor the favourites list, and
            // then nothing is written to session.
            EldalorDocControl eldalorDocControl = null;
            if (this._isFromProjectTree)
            {
                eldalorDocControl = project.GetControl(guidString);
            }
            else if (this._isFromSheetConfiguration)
            {
                // new Guid throws FormatException when guidString is not a valid guid.
                eldalorDocControl = this.project.SheetConfiguartion.Favourites.FindByGuid(new Guid(guidString)) as EldalorDocControl;
            }
            if (eldalorDocControl != null)
            {
                SessionState2.SetControl(eldalorDocControl);
                SessionState2.SetCurrentOperation(new CopyOperation(eldalorDocControl, CopyOperation.EditMode.CTRL_DETAILS));
                // Only project tree controls reset session state and get a preview literal;
                // favourites instead use the favourites collection as the executor.
                if (_isFromProjectTree)
                {
                    SessionState2.ResetForControl(eldalorDocControl);
                    SessionState2.SetPreview(DocPreview.BuildControlPreview(FieldDescriptor.DescribeControl(eldalorDocControl), true));
                }
                else
                {
                    SessionState2.GetCurrentOperation().Executor = project.SheetConfiguartion.Favourites;
                }
            }
        }

    }
}
