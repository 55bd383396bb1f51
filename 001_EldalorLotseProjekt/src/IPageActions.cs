using System;
using System.Web.UI.WebControls;

/// <summary>
/// Set of actions a page can offer: undo, redo, reset, delete, copy, paste and insert, the tab,
/// template project and project option selections, the tree node selections, bind and render.
/// </summary>
internal interface IPageActions
{
    void Undo();
    void Redo();
    void Reset();
    void Delete();
    void Copy();
    void Paste();
    void Insert();
    void TabSelected(object sender, CommandEventArgs e);
    void TemplateProjectSelected(object sender, EventArgs e);
    void ProjectTreeNodeSelected(object sender, EventArgs e);
    void ProjectOptionSelected(object sender, EventArgs e);
    void Bind();
    void Render();
    void TemplateProjectNodeSelected(object sender, EventArgs e);
    void CloseClick(object sender, EventArgs e);
    void TemplateSheetConfigurationNodeSelected(object sender, EventArgs e);
}
