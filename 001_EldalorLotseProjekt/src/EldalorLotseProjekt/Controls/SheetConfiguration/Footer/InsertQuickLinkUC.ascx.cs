/*
 * Lets the user insert footer quick links. OnInit builds Settings.MaxElementCount QuickLinkUC
 * children on every request, and the number dropdown decides how many of them PreRender shows. The
 * session's current operation must be a FooterQuickLinkOp. DataBind replaces it on reset and after
 * a save, and PreRender recreates it when missing. On save, the children are handed to that
 * operation. Only valid data is executed through the sheet configuration history, after which the
 * form resets and the tree-view callback runs.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EldalorLotseProjekt.App_Code;
using EldalorLotseProjekt.App_Code.Project.Model;
using BelviVel;
using log4net;

namespace EldalorLotseProjekt.Controls.SheetConfiguration.Footer
{
    public partial class InsertQuickLinkUC : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // Offers counts 1..MaxElementCount; with a maximum of 3 the values are "1", "2",
                // "3". View state keeps them on postback.
                for (int i = 1; i <= Settings.MaxElementCount; i++)
                {
                    DropDownListExtensions.AddSimpleOption(DDL_number_of_quickLinks, i.ToString());
                }
            }
        }

        #region private variables
        #endregion

        #region getter/setter Methodtoren
        private FooterQuickLinkOp _CenterQuickLinksValidation
        {
            get
            {
                return SessionState2.GetCurrentOperation() as FooterQuickLinkOp; 
            }
        }

        /// <summary>
        /// Optional callback run only after a successful save; null means nothing is notified.
        /// </summary>
        public System.Action UpdateQuickLinkTreeView { get; set; }
        /// <summary>
        /// übergeordnete Element
        /// </summary>
        public FloorPlan FloorPlanPage
        {
            // Null when the hosting page is not a FloorPlan; area defaults then fall back to the
            // first item.
            get { return this.Page as FloorPlan; }
        }
        #endregion

        #region Überschreibungen
        /// <summary>
        /// Die QuickLinksUC instanziieren.
        /// </summary>
        /// <param name="e">Event_Args</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Recreated with the same IDs on every request, so posted values and view state map
            // back onto the same children.
            for (int i = 0; i < Settings.MaxElementCount; i++)
            {
                QuickLinkUC quickLink = (QuickLinkUC) this.LoadControl(QuickLinkUC.Path);
                quickLink.ID = "quickLinkUC"+i;
                quickLink.Visible = (i == 0);
                PH_quickLinks.Controls.Add(quickLink);
            }
        }

        public override void DataBind()
        {
            // A fresh operation discards anything set by an earlier SetQuickLinks call.
            SessionState2.SetCurrentOperation(new FooterQuickLinkOp(SessionState2.GetProject()));
            // Index 0 is the value "1", so after a reset only the first link is shown.
            DDL_number_of_quickLinks.SelectedIndex = 0;
            QuickLinkUC firstQuickLink = PH_quickLinks.Controls[0] as QuickLinkUC;
            if (firstQuickLink != null)
            {
                firstQuickLink.Type_DDL.SelectedIndex = 0;
                DDL_quickLink_area_InitialValue(firstQuickLink);
                firstQuickLink.SheetName = string.Empty;
                firstQuickLink.Icon_DDL.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Auf das PreRender Event reagieren
        /// </summary>
        /// <param name="e">Event_Args </param>
        protected override void OnPreRender(EventArgs e)
        {
            // The property also yields null when another control left a different operation type
            // current.
            if (_CenterQuickLinksValidation == null)
            {
                SessionState2.SetCurrentOperation(new FooterQuickLinkOp(SessionState2.GetProject()));
            }
            // Runs this late so it sees the count posted in this request.
            SetVisibleControls();
            base.OnPreRender(e);
        }
        #endregion

        #region Events

        /// <summary>
        /// Eintag am Dokument vornehmen und erst speichern wenn die Daten valide sind.
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Event_Args</param>
        protected void SaveButton_Click(object sender, EventArgs e)
        {
            if (_CenterQuickLinksValidation != null)
            {
                QuickLinkUC[] uc = new QuickLinkUC[PH_quickLinks.Controls.Count];
                // Hidden children are passed too; the previous PreRender reset them to defaults.
                PH_quickLinks.Controls.CopyTo(uc, 0);

                _CenterQuickLinksValidation.SetQuickLinks(uc);

                // On invalid data nothing is reset, so the user's entries stay for correction.
                if (_CenterQuickLinksValidation != null && _CenterQuickLinksValidation.IsDataValid())
                {
                    SessionState2.GetSheetConfigHistory().ExecuteInvoker(_CenterQuickLinksValidation);
                    // Starts a new operation so a later save does not reuse the executed one.
                    DataBind();

                    if (UpdateQuickLinkTreeView != null)
                        UpdateQuickLinkTreeView();
                }

            }
        }
        /// <summary>
        /// Daten zurücksetzen
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Event_Args</param>
        protected void Btn_Reset_Click(object sender, EventArgs e)
        {
            DataBind();
        }
        #endregion

        #region private Methoden
        /// <summary>
        /// Die auswählbare Anzahl der CenterQuickLinks anpassen
        /// </summary>
        private void SetVisibleControls()
        {
            int quickLinksCount = 0;
            // A failed parse leaves 0, hiding every link. With "2", indices 0 and 1 stay visible
            // and the rest are reset and hidden.
            int.TryParse(DDL_number_of_quickLinks.SelectedValue, out quickLinksCount);

            for (int i = 0; i < PH_quickLinks.Controls.Count; i++)
            {
                QuickLinkUC quickLink = PH_quickLinks.Controls[i] as QuickLinkUC;
                if (quickLink != null)
                {
                    if (i >= quickLinksCount)
                    {
                        quickLink.Type_DDL.SelectedIndex = 0;
                        DDL_quickLink_area_InitialValue(quickLink);
                        quickLink.SheetName = string.Empty;
                        quickLink.Icon_DDL.SelectedIndex = 0;
                    }

                    quickLink.Visible = i < quickLinksCount;
                }

            }
        }
        /// <summary>
        /// Takes the selected tree node's target when it equals QuickLinkArea.Top and the footer
        /// has no center quick links yet, or when Area_DDL contains that target; otherwise it takes
        /// the first area.
        /// </summary>
        private void DDL_quickLink_area_InitialValue(QuickLinkUC quickLink)
        {
            // set default value for area_DDL
            if (this.FloorPlanPage != null
                && this.FloorPlanPage.SheetConfigurationTreeView.SelectedNode != null
                && (this.FloorPlanPage.SheetConfigurationTreeView.SelectedNode.Target == QuickLinkArea.Top
                && _CenterQuickLinksValidation != null
                && ((EldalorDocContainer)_CenterQuickLinksValidation.GetFooter().CenterQuickLinks).Children.Count == 0
                 || quickLink.Area_DDL.Items.FindByValue(this.FloorPlanPage.SheetConfigurationTreeView.SelectedNode.Target) != null))
            {
                quickLink.Area_DDL.SelectedValue = this.FloorPlanPage.SheetConfigurationTreeView.SelectedNode.Target;
            }
            else
                quickLink.Area_DDL.SelectedIndex = 0;
        }
        #endregion
    }
}
