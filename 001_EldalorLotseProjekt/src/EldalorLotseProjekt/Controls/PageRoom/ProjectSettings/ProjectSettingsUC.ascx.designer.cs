namespace EldalorLotseProjekt.Controls.PageRoom.ProjectSettings
{
	public partial class ProjectSettingsUC
	{
		protected global::System.Web.UI.WebControls.MultiView MV_projectSettings;

		protected global::System.Web.UI.WebControls.View View_fonts;

		protected global::EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.FontDropDownListUC FontDropDownListUc;

		protected global::System.Web.UI.WebControls.Button FontResetButtonID;

		protected global::EldalorLotseProjekt.Controls.SaveButtonUC SaveButtonUC1;

		protected global::System.Web.UI.WebControls.View View_placeholderSiteText;

		protected global::System.Web.UI.WebControls.Label PlaceholderSiteText;

		protected global::System.Web.UI.WebControls.TextBox PlaceholderSiteTextBox;

		protected global::System.Web.UI.WebControls.Button PlaceholderSiteTextResetButtonID;

		protected global::EldalorLotseProjekt.Controls.SaveButtonUC PlaceholderSiteTextSaveBtnUC;
	}
}
