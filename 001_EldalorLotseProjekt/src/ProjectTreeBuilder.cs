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
    /// <summary>
    /// Project handed in at construction; the static members below do not use it.
    /// </summary>
    BelviVel.EldalorDocProject m_Project;

    public ProjectTreeBuilder(BelviVel.EldalorDocProject pProject)
    {
        this.m_Project = pProject;
    }


    /// <summary>
    /// Rebuilds the tree as building &gt; level &gt; room &gt; control group &gt; control. A null
    /// tree does nothing. A null project leaves the tree empty.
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
        pTreeView.Nodes.Clear();

        if (pProject == null)
        {
            return;
        }
        //add children
        foreach (EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocBuilding child in pProject.Children)
        {
            //building
            EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocBuilding building = child as EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocBuilding;
            if (building != null)
            {
                TreeNode n1 = TreeNodeBuilder.BuildTree(building);
                foreach (EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocLevel level in building.Children)
                {
                    //level
                    EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocLevel lvl = level as EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocLevel;
                    if (lvl != null)
                    {
                        TreeNode n2 = TreeNodeBuilder.BuildTree(lvl);
                        foreach (EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocRoom r in level.Children)
                        {
                            //room
                            EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocRoom room = r as EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocRoom;
                            if (room != null)
                            {
                                //create room
                                TreeNode n3 = TreeNodeBuilder.BuildTree(room);
                                foreach (EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocControlGroup con in room.Children)
                                {
                                    // create control group
                                    EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocControlGroup cg = con as EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocControlGroup;
                                    if (cg != null)
                                    {
                                        TreeNode group = TreeNodeBuilder.BuildTree(cg);
                                        foreach (BelviVel.EldalorDocControl control in cg.Children)
                                        {
                                            //create control
                                            TreeNode c = TreeNodeBuilder.BuildTree(control);
                                            // BuildTree may return null for a control, and such a
                                            // control is left out. Contains is checked so the same
                                            // node is not added twice to one group.
                                            if (c != null && !(group.ChildNodes.Contains(c)))
                                            {
                                                group.ChildNodes.Add(c);
                                            }
                                        }
                                        // add it
                                        n3.ChildNodes.Add(group);
                                    }//group
                                }

                                //add it
                                n2.ChildNodes.Add(n3);
                            }//room
                        }

                        // add it
                        n1.ChildNodes.Add(n2);
                    }//level
                }

                //add it
                pTreeView.Nodes.Add(n1);
                // Everything is expanded first, then the saved expand state is applied again
                // below.
                pTreeView.ExpandAll();
            }//if building
        }
        //restore tree expand state and selection
        TreeViewStateStore.RestoreExpandedState(pTreeView, lastSelectedNodeValue);
    }
    /// <summary>
    /// Lists one node per project, with the GUID as the node value. Only the entry whose name
    /// equals pSelectedName, case-sensitively, is marked selected.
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
