using System;
using System.Web.UI.WebControls;

/// <summary>
/// One project option of the floor plan: its template and project navigation views, its default
/// details view, its project tree and the handler for the tree's selected node (may be null).
/// </summary>
internal sealed class NavigationViewBinding
{
    private View _templateView;
    private View _projectView;
    private View _defaultView;
    private TreeView _projectTree;
    private Action<TreeNode> _currentNodeHandler;

    public NavigationViewBinding(View templateView, View projectView, View defaultView, TreeView projectTree, Action<TreeNode> currentNodeHandler)
    {
        _templateView = templateView;
        _projectView = projectView;
        _defaultView = defaultView;
        _projectTree = projectTree;
        _currentNodeHandler = currentNodeHandler;
    }

    internal View GetTemplateView()
    {
        return _templateView;
    }

    internal View GetProjectView()
    {
        return _projectView;
    }

    internal View GetDefaultView()
    {
        return _defaultView;
    }

    internal TreeView GetProjectTree()
    {
        return _projectTree;
    }

    internal Action<TreeNode> GetCurrentNodeHandler()
    {
        return _currentNodeHandler;
    }
}
