/*
 * Groups a WebForms View, a StringAction state and the hosting UserControl for passing around
 * together. All three are set once in the constructor through private setters and read only
 * through the getters; null values are accepted without checks.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

internal sealed class ViewContext
{
    private View _view;
    private StringAction _state;
    private UserControl _host;

    public ViewContext(View view, StringAction state, UserControl host)
    {
        SetView(view);
        SetState(state);
        SetHost(host);
    }

    internal View GetView()
    {
        return _view;
    }

    private void SetView(View view)
    {
        _view = view;
    }

    internal StringAction GetState()
    {
        return _state;
    }

    private void SetState(StringAction state)
    {
        _state = state;
    }

    internal UserControl GetHost()
    {
        return _host;
    }

    private void SetHost(UserControl host)
    {
        _host = host;
    }
}
