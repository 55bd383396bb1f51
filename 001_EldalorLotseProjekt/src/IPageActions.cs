using System;
using System.Web.UI.WebControls;

/// <summary>
/// Set of actions a page can offer: lifecycle steps, language selection, navigation, report, close
/// and help.
/// </summary>
internal interface IPageActions
{
    void Initialize();
    void Refresh();
    void Reset();
    void Delete();
    void Cancel();
    void Paste();
    void Insert();
    void LanguageSelected(object sender, CommandEventArgs e);
    void ProjectsLinkClick(object sender, EventArgs e);
    void PlacementLinkClick(object sender, EventArgs e);
    void OptionsLinkClick(object sender, EventArgs e);
    void Bind();
    void Render();
    void ReportClick(object sender, EventArgs e);
    void CloseClick(object sender, EventArgs e);
    void HelpClick(object sender, EventArgs e);
}
