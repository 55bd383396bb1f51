using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EldalorLotseProjekt.App_Code;
using EldalorLotseProjekt.App_Code.App.Util;
using EldalorLotseProjekt.App_Code.Project.Model;
using BelviVel;
using System.Reflection;
using log4net;


namespace EldalorLotseProjekt.Controls.SheetConfiguration.Footer
{
    public partial class QuickLinkUC : UserControl
    {
        #region private variables
        /// <summary>
        /// One logger per type, named after the declaring class.
        /// </summary>
        private static readonly ILog _myLogger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
#pragma warning disable 419

        /// <summary>
        /// EventHandler bei Auswälen des IndexChanged Events auf dem Type_DDL
        /// </summary>
        public event EventHandler Type_SelectedIndexChanged;
        public event EventHandler Area_SelectedIndexChanged;
        public event EventHandler Function_SelectedIndexChanged;
        public event EventHandler Icon_SelectedIndexChanged;
        #endregion

        #region static
        /// <summary>
        /// Path passed to LoadControl by the parent to create rows dynamically.
        /// </summary>
        public static string Path = "~/Controls/SheetConfiguration/Footer/QuickLinkUC.ascx";
        #endregion
        #region getter/setter Methodtoren

        /// <summary>
        /// DropDown Liste quickLink_type
        /// </summary>
        public DropDownList Type_DDL
        {
            get { return DDL_quickLink_type; }
        }

        /// <summary>
        /// DropDown Liste quickLink_area
        /// </summary>
        public DropDownList Area_DDL
        {
            get { return DDL_quickLink_area; }
        }

        /// <summary>
        /// DropDown Liste quickLink_icons
        /// </summary>
        public DropDownList Icon_DDL
        {
            get { return DDL_sheet_icons; }
        }

        /// <summary>
        /// DropDown Liste quickLink_functionLinks
        /// </summary>
        public DropDownList Function_DDL
        {
            get { return DDL_functions; }
        }

        /// <summary>
        /// Der ausgewählte Typ des Links.
        /// </summary>
        public String Type
        {
            get
            {
                return Type_DDL.SelectedValue;
            }
            set
            {
                Type_DDL.SelectedValue = value;
            }

        }

        /// <summary>
        /// Der ausgewählte Bereich des Links.
        /// </summary>
        public String Area
        {
            get
            {
                return Area_DDL.SelectedValue;
            }
            set
            {
                Area_DDL.SelectedValue = value;
            }

        }

        /// <summary>
        /// Der eingegebene Name des Link.
        /// </summary>
        public String Name
        {
            get
            {
                string name = string.Empty;

                // The name comes from the control that matches the type: the text box for sheets,
                // the function list for functions, otherwise the type's own label.
                switch (Type)
                {
                    case QuickLinkType.SHEET: name = Txt_sheet_name.Text;
                        break;
                    case QuickLinkType.FUNCTION: if (Function_DDL.SelectedItem != null)
                                                    name = Function_DDL.SelectedItem.Text;
                        break;
                    // Covers every other type, such as menu, sitemap or homepage; these have no
                    // user-entered name.
                    default: if(Type_DDL.SelectedItem != null)
                                name = Type_DDL.SelectedItem.Text;
                        break;
                }
                return name;
            }

        }

        /// <summary>
        /// Das ausgewählte Icon. Bei Index 0 Empty!.
        /// </summary>
        public String Icon
        {
            get {
                // Index 0 is the placeholder entry, so it yields an empty icon instead of its
                // value.
                if (Icon_DDL.SelectedIndex == 0)
                    return string.Empty;
                return Icon_DDL.SelectedValue; }
            set {
                // Setting a value not in the list throws; the icon then falls back to the
                // placeholder at index 0.
                try
                {
                    Icon_DDL.SelectedValue = value;
                }
                catch (Exception)
                {
                    Icon_DDL.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Das selektierte Function
        /// </summary>
        public String Function
        {
            get { return Function_DDL.SelectedValue; }
            set {
                // No fallback here, so a value missing from the function list throws to the
                // caller.
                Function_DDL.SelectedValue = value; }
        }

        /// <summary>
        /// Der selektierte SheetName
        /// </summary>
        public String SheetName
        {
            get { return Txt_sheet_name.Text; }
            set { Txt_sheet_name.Text = value; }
        }

        public JSALabelUC NameLabelUC
        {
            get { return Lbl_error_sheetName; }
        }

        /// <summary>
        /// Returns the same label as NameLabelUC; sheet name and function errors share one label.
        /// </summary>
        public JSALabelUC SheetJsaLabelUC
        {
            get { return Lbl_error_sheetName; }
        }

        

        public JSALabelUC IconLabelUC
        {
            get { return Lbl_error_icon; }
        }
        #endregion
        #region Überschreibungen
        /// <summary>
        /// Beim Laden des Controls die DropDownListen Typ, SheetIcons, Bereich und Funktionen mit Werten belegen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Lists are filled only on the first request; on postback view state restores them, so
            // refilling would duplicate the options.
            if (!this.IsPostBack)
            {
                DropDownListExtensions.AddOption(DDL_quickLink_type, StringResources.QuickLinkTypeActionMenu(), QuickLinkType.ACTIONMENU);
                DropDownListExtensions.AddOption(DDL_quickLink_type, StringResources.QuickLinkTypeWholeNavigationMenu(), QuickLinkType.WHOLENAVIGATION_MENU);
                DropDownListExtensions.AddOption(DDL_quickLink_type, StringResources.QuickLinkTypeFunction(), QuickLinkType.FUNCTION);
                DropDownListExtensions.AddOption(DDL_quickLink_type, StringResources.QuickLinkTypeSheet(), QuickLinkType.SHEET);
                DropDownListExtensions.AddOption(DDL_quickLink_type, StringResources.QuickLinkTypeSitemap(), QuickLinkType.SITEMAP);
                DropDownListExtensions.AddOption(DDL_quickLink_type, StringResources.QuickLinkTypePersonalData(), QuickLinkType.PERSONALDATA);
                DropDownListExtensions.AddOption(DDL_quickLink_type, StringResources.QuickLinkTypeHomepage(), QuickLinkType.HOMEPAGE);

                DropDownListExtensions.FillFromArray(Icon_DDL, IconsResourceManager.ListItems);
                DropDownListExtensions.AddOption(Area_DDL, StringResources.QuickLinkAreaTop(), QuickLinkAreaString.TOP);
                DropDownListExtensions.AddOption(Area_DDL, StringResources.QuickLinkAreaBottom(), QuickLinkAreaString.BOTTOM);
                // The tree's right area node takes inserts as well, and EditQuickLinkUC moves links
                // there.
                DropDownListExtensions.AddOption(Area_DDL, StringResources.QuickLinkAreaRight(), FloorPlanConstants.FOOTERRIGHT_NODE_KEY);
                
                
                // Null configurations are skipped so they add no empty option; the option text is
                // the display name and its value the technical name.
                foreach(var funcKV in DocFunctionConfs.FunctionConfList)
                {
                    var func = funcKV.Value;
                    if(func != null)
                        DropDownListExtensions.AddOption(DDL_functions, func.DisplayName, func.Name);
                }
            }
        }

        /// <summary>
        /// Auf das PreRender Event reagieren
        /// </summary>
        /// <param name="e">Event_Args</param>
        protected override void OnPreRender(EventArgs e)
        {
            // Visibility is set in PreRender so it reflects a type change made earlier in the same
            // postback.
            bool selectedVsible = DDL_quickLink_type.SelectedValue == QuickLinkType.SHEET;
            bool functionVsible = DDL_quickLink_type.SelectedValue == QuickLinkType.FUNCTION ;
            DDL_sheet_icons.Visible = selectedVsible;
            // The error label shows for both sheet and function types; its text below tells which
            // check failed.
            Lbl_error_sheetName.Visible = selectedVsible ? selectedVsible : functionVsible;
            Lbl_error_icon.Visible = selectedVsible;
            Txt_sheet_name.Visible = selectedVsible;
            // The message follows the type: empty sheet name for sheets, no function selected
            // otherwise.
            Lbl_error_sheetName.Text = selectedVsible ? StringResources.ErrorSheetNameEmpty() : StringResources.NoFunctionSelected();
            DDL_functions.Visible = functionVsible;
            base.OnPreRender(e);
              
        }

        #endregion

        #region Events
        /// <summary>
        /// Die auszuführende Aktionen bei der Auswahl einer Funktion im Drop-Down-Liste DDL_functions aufrufen.
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Event_Args</param>
        protected void DDL_functions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // call instance Method, if available
            if (this.Function_SelectedIndexChanged != null)
            {
                this.Function_SelectedIndexChanged(this, EventArgs.Empty);
            }

        }

        /// <summary>
        /// Die auszuführende Aktionen bei der Auswahl einer Funktion im Drop-Down-Liste DDL_quickLink_area aufrufen.
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Event_Args</param>
        protected void DDL_quickLink_area_SelectedIndexChanged(object sender, EventArgs e)
        {
            // call instance method, if available
            if (this.Area_SelectedIndexChanged != null)
            {
                // A subscribed handler replaces the default center tracking below.
                this.Area_SelectedIndexChanged(this, EventArgs.Empty);
            }
            else
            {
                FooterQuickLinkOp centerQuickLinks = SessionState2.GetCurrentOperation() as FooterQuickLinkOp;
                if (centerQuickLinks != null)
                {
                    // The first row switched to Top claims the center slot by storing its client
                    // ID.
                    if (string.IsNullOrEmpty(centerQuickLinks.GetCenterGuid())
                        && this.Area_DDL.SelectedValue == QuickLinkArea.Top)
                    {
                        centerQuickLinks.SetCenterGuid(this.Area_DDL.ClientID);
                        return;
                    }
                    // Only the row holding the slot may release it, and only when it leaves Top;
                    // other rows do not clear it.
                    if (!(string.IsNullOrEmpty(centerQuickLinks.GetCenterGuid()))
                        && centerQuickLinks.GetCenterGuid() == this.Area_DDL.ClientID
                        && this.Area_DDL.SelectedValue != QuickLinkArea.Top)
                    {
                        centerQuickLinks.SetCenterGuid(string.Empty);
                    }
                }
            }

        }
        /// <summary>
        /// Die auszuführende Aktionen bei der Auswahl einer Funktion im Drop-Down-Liste DDL_sheet_icons aufrufen.
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Event_Args</param>
        protected void DDL_sheet_icons_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The icon error is hidden as soon as any icon is picked, before validation runs
            // again.
            this.IconLabelUC.ShowError = false;
            // call instance method, if available
            if (this.Icon_SelectedIndexChanged != null)
            {
                this.Icon_SelectedIndexChanged(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Die auszuführende Aktionen bei der Auswahl einer Funktion im Drop-Down-Liste DDL_quickLink_type aufrufen.
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Event_Args</param>
        protected void DDL_quickLink_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // call instance method, if available
            if (this.Type_SelectedIndexChanged != null)
            {
                this.Type_SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
