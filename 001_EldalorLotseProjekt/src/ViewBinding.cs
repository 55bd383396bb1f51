/*
 * Holds a view, a presenter action and an Eldalor user control. All three are set once in the
 * constructor through private setters, and nothing changes them afterwards.
 */
using System.Web.UI.WebControls;

using EldalorLotseProjekt.App_Code.BuildingStructure.Controls.UI;

internal sealed class ViewBinding
{
    View view;
    StringAction presenter;
    EldalorDocUserControl theEldalorControlSupport;

    /// <summary>
    /// No argument is checked, so nulls are stored and returned by the getters as given.
    /// </summary>
    public ViewBinding( View view, StringAction presenter, EldalorDocUserControl theEldalorControlSupport )
    {
        SetView( view );
        SetPresenter( presenter );
        SetUserControl( theEldalorControlSupport );
    }

    internal View GetView()
    {
        return this.view;
    }

    private void SetView( View view )
    {
        this.view = view;
    }

    internal StringAction GetPresenter()
    {
        return this.presenter;
    }

    private void SetPresenter( StringAction presenter )
    {
        this.presenter = presenter;
    }

    internal EldalorDocUserControl GetUserControl()
    {
        return this.theEldalorControlSupport;
    }

    private void SetUserControl( EldalorDocUserControl theEldalorControlSupport )
    {
        this.theEldalorControlSupport = theEldalorControlSupport;
    }
}
