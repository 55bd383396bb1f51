using System;
using System.Web.UI.WebControls;

/// <summary>
/// Caption of an input field with an error marker that is shown while ShowError is set.
/// </summary>
public class JSALabelUC : System.Web.UI.UserControl
{
    protected Label CaptionLabel;
    protected Label ErrorMarkerLabel;

    /// <summary>
    /// Kept in view state, so a marker set on a failed save stays until it is cleared.
    /// </summary>
    public bool ShowError
    {
        get { return ViewState["ShowError"] is bool && (bool)ViewState["ShowError"]; }
        set { ViewState["ShowError"] = value; }
    }

    public string Text
    {
        get { return ViewState["Text"] as string; }
        set { ViewState["Text"] = value; }
    }

    protected override void OnPreRender(EventArgs e)
    {
        base.OnPreRender(e);
        // Text and marker are applied late, because hosts set them before and after the children
        // are built.
        if (CaptionLabel != null && Text != null)
        {
            CaptionLabel.Text = Text;
        }
        if (ErrorMarkerLabel != null)
        {
            ErrorMarkerLabel.Visible = ShowError;
        }
    }
}
