/*
 * Rebuilds ASP.NET tree views from the model. PopulateTree walks a project five levels deep
 * (building, level, room, control group, control), turns each item into a node through
 * TreeNodeBuilder and nests the nodes in that order, with TreeViewStateStore called before and
 * after the rebuild. FillProjectTree lists project entries as a flat set of nodes and marks the
 * one whose name matches. Both clear the tree before filling it, so each call replaces the
 * previous content.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;

/// <summary>
/// Utility class to fill the tree views with the project structure<br/>
/// (building, level, room, control group, control) and with the project list
/// </summary>
internal sealed class ProjectTreeBuilder
{
    BelviVel.EldalorDocProject m_Project;

    public ProjectTreeBuilder(BelviVel.EldalorDocProject pProject)
    {
        this.m_Project = pProject;
    }


    /// <summary>
    /// Each foreach declares the expected child type, so a child of another type throws
    /// InvalidCastException, while a null child passes the cast and is skipped by the null checks.
    /// </summary>
    static internal void PopulateTree(System.Web.UI.WebControls.TreeView pTreeView, EldalorLotseProjekt.App_Code.Project.Model.DocProject pProject)
    {
        if (pTreeView == null)
        {
            return;
        }

        //save tree expand state
        TreeViewStateStore.SaveExpandedState(pTreeView);

        //clean up tree
        string lastSelectedNodeValue = (pTreeView.SelectedNode != null) ? pTreeView.SelectedNode.Value : string.Empty;
        // The expand state and the selected node's value are read above before this clear, because
        // afterwards the nodes they belong to are gone.
        pTreeView.Nodes.Clear();

        // A null project leaves the tree empty and returns before the restore step, so the saved
        // state is not reapplied.
        if (pProject == null)
        {
            return;
        }
        //add children
        foreach (EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocBuilding building in pProject.Children)
        {
            //building
            if (building != null)
            {
                TreeNode buildingNode = TreeNodeBuilder.BuildTree(building);
                foreach (EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocLevel level in building.Children)
                {
                    //level
                    if (level != null)
                    {
                        TreeNode levelNode = TreeNodeBuilder.BuildTree(level);
                        foreach (EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocRoom room in level.Children)
                        {
                            //room
                            if (room != null)
                            {
                                //create room
                                TreeNode roomNode = TreeNodeBuilder.BuildTree(room);
                                foreach (EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocControlGroup group in room.Children)
                                {
                                    // create control group
                                    if (group != null)
                                    {
                                        TreeNode groupNode = TreeNodeBuilder.BuildTree(group);
                                        foreach (BelviVel.EldalorDocControl control in group.Children)
                                        {
                                            //create control
                                            TreeNode controlNode = TreeNodeBuilder.BuildTree(control);
                                            // A control node is added only when BuildTree returned
                                            // one and the group does not already contain it.
                                            if (controlNode != null && !(groupNode.ChildNodes.Contains(controlNode)))
                                            {
                                                groupNode.ChildNodes.Add(controlNode);
                                            }
                                        }
                                        // add it
                                        roomNode.ChildNodes.Add(groupNode);
                                    }//group
                                }

                                //add it
                                levelNode.ChildNodes.Add(roomNode);
                            }//room
                        }

                        // add it
                        buildingNode.ChildNodes.Add(levelNode);
                    }//level
                }

                //add it
                pTreeView.Nodes.Add(buildingNode);
                // Runs once per building added, and all of these runs come before the final
                // RestoreExpandedState call, which is handed the previously selected node's value.
                pTreeView.ExpandAll();
            }//if building
        }
        //restore tree expand state and selection
        TreeViewStateStore.RestoreExpandedState(pTreeView, lastSelectedNodeValue);
    }
    /// <summary>
    /// Precondition: the tree, the collection, and each entry's name and info must be non-null,
    /// since none of them is checked, so an entry made with the parameterless constructor throws
    /// here. The selection test is a case-sensitive ordinal comparison, so with pSelectedName null
    /// or in different case no node is selected.
    /// </summary>
    public static void FillProjectTree(TreeView pTreeView, ProjectCollection pProjects, string pSelectedName)
    {
        //clean up tree; the selection is dropped first, as Mono's Clear keeps a removed node selected
        if (pTreeView.SelectedNode != null) pTreeView.SelectedNode.Selected = false;
        pTreeView.Nodes.Clear();

        foreach (ProjectEntry item in pProjects)
        {
            string name = item.GetName();
            TreeNode node = TreeNodeBuilder.CreateProjectNode(name, item.GetInfo().StrGUID);
            node.ToolTip = name;
            node.Selected = name.Equals(pSelectedName);
            pTreeView.Nodes.Add(node);
        }
    }

}
