/*
 * Holds edit operations for a project document and helpers for the web pages that show and guard
 * it. Most of the operations derive from EldalorDocOp, set an op type and check their input in
 * IsDataValid; several also record which entry failed in a state field. BuildingStructureOp and
 * RoomStructureOp read building, level and room through SessionState2, so their setters change
 * session state that other code also sees. TreeNodeBuilder turns document elements into TreeView
 * nodes through one shared visitor. TreeViewStateStore keeps each tree's expanded flags in the
 * session, keyed by node Value, so a rebuilt tree can reopen the same nodes. UserAccount keeps a
 * password hash file under the workspace root, and WebPageGuard redirects a request by application
 * state and whether a project is open.
 */
using System.Web.UI;
using System.Web;
using System;
sealed partial class BuildingStructureOp: BelviVel.EldalorDocOp
{
private string documentName;
/// <summary>
/// Names checked in list order by IsDataValid. It must be set before IsDataValid runs, because that
/// method reads Count with no null check.
/// </summary>
private System.Collections.Generic.List<string> entryNames;
/// <summary>
/// Reason for the last failed validation. The constructor starts it at Valid, and a later
/// successful IsDataValid call does not reset it.
/// </summary>
private BuildingOpState validationState;
/// <summary>
/// Passes a null element to the base, takes the current project from the session and starts the
/// state at Valid. The op type is fixed to AddRooms here.
/// </summary>
public BuildingStructureOp() : base((BelviVel.EldalorDocBase)null){m_OpType = JSADocOpType.AddRooms;CurrentProject = (BelviVel.EldalorDocProject)SessionState2.GetProject();SetValidationState(BuildingOpState.Valid);}
/// <summary>
/// Level and building are kept in SessionState2 rather than in fields, so these accessors read and
/// write the same session values that RoomStructureOp uses.
/// </summary>
public EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocLevel GetLevel(){return SessionState2.GetLevel();}
public void SetLevel(EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocLevel value){SessionState2.SetLevel(value);}
public EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocBuilding GetBuilding(){return SessionState2.GetBuilding();}
public void SetBuilding(EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocBuilding value){SessionState2.SetBuilding(value);}
public string GetDocumentName(){return documentName;}
public void SetDocumentName(string value){documentName=value;}
public System.Collections.Generic.List<string> GetEntryNames(){return entryNames;}
public void SetEntryNames(System.Collections.Generic.List<string> value){entryNames=value;}
public BuildingOpState GetValidationState(){return validationState;}
public void SetValidationState(BuildingOpState value){validationState = value;}
/// <summary>
/// Checks each trimmed name with IsValidFieldName and stops at the first failure. Indexes 0 to 4
/// map to InvalidEntry1 to InvalidEntry5; a failure at index 5 or later returns false and leaves
/// the state unchanged. For example, if the entry at index 1 fails, the state becomes InvalidEntry2
/// and building and level are never checked. Only when every name passes are the session building
/// and then the level checked, in that order, each with its own state.
/// </summary>
public override bool IsDataValid(){for(int index = 0;(index < GetEntryNames().Count);index++){if(!NameValidator.IsValidFieldName(GetEntryNames()[index].Trim())){switch(index){case 0:SetValidationState(BuildingOpState.InvalidEntry1);break;case 1:SetValidationState(BuildingOpState.InvalidEntry2);break;case 2:SetValidationState(BuildingOpState.InvalidEntry3);break;case 3:SetValidationState(BuildingOpState.InvalidEntry4);break;case 4:SetValidationState(BuildingOpState.InvalidEntry5);break;}return false;}}if((GetBuilding() == null)){SetValidationState(BuildingOpState.MissingBuilding);return false;}if((GetLevel() == null)){SetValidationState(BuildingOpState.MissingLevel);return false;}return true;}
}
/// <summary>
/// Adds no members to its base type and only exposes a public parameterless constructor.
/// </summary>
sealed class ConnectedControlFilter: BelviVel.EldalorDocConnectedCtrlFilter
{
public ConnectedControlFilter() : base(){}
}
/// <summary>
/// Keeps four config entries in a dictionary under LicenseStatus keys, with a typed getter and
/// setter for each key.
/// </summary>
sealed class ModuleRegistry
{
private System.Collections.Generic.IDictionary<string, ConfigBase> entries;
/// <summary>
/// Creates every key up front so the typed getters can always index without a missing-key
/// exception. Only the pg entry gets a value, a SessionScope built from LicenseStatus.pl; the ph,
/// pi and pj entries start as null until their setters run.
/// </summary>
internal ModuleRegistry() : base(){SessionScope generalModule = new SessionScope(LicenseStatus.pl);SetEntries(new System.Collections.Generic.Dictionary<string, ConfigBase>());GetEntries().Add(LicenseStatus.pg, generalModule);GetEntries().Add(LicenseStatus.ph, null);GetEntries().Add(LicenseStatus.pi, null);GetEntries().Add(LicenseStatus.pj, null);}
internal static readonly string ConfigKey = StringTable.ajh(-731830330);
internal System.Collections.Generic.IDictionary<string, ConfigBase> GetEntries(){return entries;}
internal void SetEntries(System.Collections.Generic.IDictionary<string, ConfigBase> value){entries = value;}
/// <summary>
/// Each getter casts the stored entry to its type. It returns null while the slot is unset and
/// throws InvalidCastException if another type was stored there through SetEntries or the raw
/// dictionary.
/// </summary>
internal TextSetting GetFooterModule(){return (TextSetting)GetEntries()[LicenseStatus.pj];}
/// <summary>
/// Setters use the indexer, so they replace the existing slot instead of adding a key.
/// </summary>
internal void SetFooterModule(TextSetting value){GetEntries()[LicenseStatus.pj] = value;}
internal SessionScope GetGeneralModule(){return (SessionScope)GetEntries()[LicenseStatus.pg];}
internal void SetGeneralModule(SessionScope value){GetEntries()[LicenseStatus.pg] = value;}
internal ProjectConfig GetHeaderModule(){return (ProjectConfig)GetEntries()[LicenseStatus.ph];}
internal void SetHeaderModule(ProjectConfig value){GetEntries()[LicenseStatus.ph] = value;}
internal SheetConfig GetControlModule(){return (SheetConfig)GetEntries()[LicenseStatus.pi];}
internal void SetControlModule(SheetConfig value){GetEntries()[LicenseStatus.pi] = value;}
}
sealed class ElementInfosOp: BelviVel.EldalorDocOp
{
/// <summary>
/// User controls whose names are validated. IsDataValid also sets each control's error flag.
/// </summary>
private EldalorLotseProjekt.Controls.PageRoom.ElementInfos.ElementInfosUserControlUC[] elementInfos;
public ElementInfosOp() : this(null){}
/// <summary>
/// A null project returns early, leaving CurrentProject, Executor and the op type unset.
/// IsDataValid then reports false, because Executor is null.
/// </summary>
public ElementInfosOp(EldalorLotseProjekt.App_Code.Project.Model.DocProject project) : base((BelviVel.EldalorDocBase)null){if(project == null){return;}CurrentProject = project;Executor = project;SetOpType();}
public EldalorLotseProjekt.Controls.PageRoom.ElementInfos.ElementInfosUserControlUC[] GetElementInfos(){return elementInfos;}
public void SetElementInfos(EldalorLotseProjekt.Controls.PageRoom.ElementInfos.ElementInfosUserControlUC[] value){elementInfos = value;}
/// <summary>
/// The result is true only when the array and Executor are both set and every trimmed name passes
/// IsValidEntryName; an empty array with an Executor counts as valid. The loop does not stop at the
/// first bad name, so every control's NameLabelUC error flag is refreshed on each call.
/// </summary>
public override bool IsDataValid(){bool isValid = ((elementInfos != null) && (this.Executor != null));if(elementInfos != null){foreach(EldalorLotseProjekt.Controls.PageRoom.ElementInfos.ElementInfosUserControlUC elementInfo in elementInfos){isValid = (isValid && NameValidator.IsValidEntryName(elementInfo.Name.Trim()));elementInfo.NameLabelUC.ShowError = !(NameValidator.IsValidEntryName(elementInfo.Name.Trim()));}}return isValid;}
public override void SetOpType(){m_OpType = JSADocOpType.EditElementInfos;}
}
sealed class TreeViewStateStore
{
public TreeViewStateStore() : base(){}
/// <summary>
/// Collects the expanded flag of every node in the tree and stores the dictionary in the session
/// under the tree's ID. Each call replaces what was saved for that ID before.
/// </summary>
internal static void SaveExpandedState(System.Web.UI.WebControls.TreeView treeView){System.Collections.Generic.Dictionary<string, System.Nullable<bool>> states = new System.Collections.Generic.Dictionary<string, System.Nullable<bool>>();TreeViewStateStore.CollectExpandedState(treeView.Nodes, states);System.Web.HttpContext.Current.Session[treeView.ID] = states;}
/// <summary>
/// Walks depth first, parent before children. When two nodes share a Value, the first one visited
/// keeps its flag, because ContainsKey blocks the second Add.
/// </summary>
private static void CollectExpandedState(System.Web.UI.WebControls.TreeNodeCollection nodes,System.Collections.Generic.Dictionary<string,System.Nullable<bool>> states){foreach(System.Web.UI.WebControls.TreeNode node in nodes){if(!states.ContainsKey(node.Value)){states.Add(node.Value, node.Expanded);}if((node.ChildNodes.Count > 0)){TreeViewStateStore.CollectExpandedState(node.ChildNodes, states);}}}
/// <summary>
/// If nothing was saved for this tree ID, an empty dictionary is used, so no expansion changes and
/// only the selection is applied. A session value of another type under that key makes the cast
/// throw.
/// </summary>
internal static void RestoreExpandedState(System.Web.UI.WebControls.TreeView treeView,string selectedValue){System.Collections.Generic.Dictionary<string,System.Nullable<bool>> states = (System.Collections.Generic.Dictionary<string,System.Nullable<bool>>)HttpContext.Current.Session[treeView.ID] ?? new System.Collections.Generic.Dictionary<string, System.Nullable<bool>>();TreeViewStateStore.ApplyExpandedState(treeView.Nodes, states, selectedValue);}
/// <summary>
/// Nodes without a saved entry keep their current Expanded value. Exceptions from the lookup or the
/// assignment are swallowed, so restoring goes on for the rest of the tree. Every node whose Value
/// equals selectedValue has Select called, and children are handled after their parent.
/// </summary>
private static void ApplyExpandedState(System.Web.UI.WebControls.TreeNodeCollection nodes,System.Collections.Generic.Dictionary<string,System.Nullable<bool>> states,string selectedValue){System.Nullable<bool> expanded;foreach(System.Web.UI.WebControls.TreeNode node in nodes){if((states.Count > 0)){try{if(states.TryGetValue(node.Value, out expanded)){node.Expanded = expanded;}}catch(System.Exception){}}if((node.Value == selectedValue)){node.Select();}if((node.ChildNodes.Count > 0)){TreeViewStateStore.ApplyExpandedState(node.ChildNodes, states, selectedValue);}}}
}
/// <summary>
/// Static names and ids read from StringTable once, when the type is initialized. The fields are
/// not readonly, so code anywhere can reassign them at runtime.
/// </summary>
static class Settings
{
public static string FirstSettingName = StringTable.ajh(-731825992);
public static string NumberListFirstItemText = StringTable.ajh(-731826108);
public static string TimestampLabelId = StringTable.ajh(-731826090);
/// <summary>
/// Five, the same count as the per-index error states that the ops here can report.
/// </summary>
public static int MaxElementCount = 5;
public static string NumberOfElementsListId = StringTable.ajh(-731826055);
public static string WywtiListId = StringTable.ajh(-731826147);
}
sealed class TreeNodeBuilder
{
public TreeNodeBuilder() : base(){}
internal static string ConnectedIconUrl = StringTable.ajh(-731831756);
internal static string DisconnectedIconUrl = StringTable.ajh(-731831826);
/// <summary>
/// Dispatches through the document's Accept with the shared visitor, so the Visit overload that
/// matches the element's runtime type builds the node.
/// </summary>
public static System.Web.UI.WebControls.TreeNode BuildTree(BelviVel.EldalorDocBase document){return document.Accept<System.Web.UI.WebControls.TreeNode>(TreeNodeBuilder.TreeNodeVisitor.GetInstance());}
/// <summary>
/// A null control gives a null node. Otherwise the node shows the control's name, uses its GUID as
/// the value, takes the connected or disconnected icon from IsConnected, and gets the XML name as
/// its Target.
/// </summary>
private static System.Web.UI.WebControls.TreeNode CreateControlNode(string xmlName,BelviVel.EldalorDocControl control){if((control == null)){return null;}System.Web.UI.WebControls.TreeNode node = TreeNodeBuilder.CreateNode(control.Name, xmlName, control.StrGUID);node.ImageUrl = control.IsConnected ? TreeNodeBuilder.ConnectedIconUrl : TreeNodeBuilder.DisconnectedIconUrl;node.Target = xmlName;return node;}
/// <summary>
/// Uses the DocProject type name as the Target, so project nodes created here are marked by type
/// name rather than by a StringTable entry.
/// </summary>
public static System.Web.UI.WebControls.TreeNode CreateProjectNode(string text,string value){return TreeNodeBuilder.CreateNode(text, typeof(EldalorLotseProjekt.App_Code.Project.Model.DocProject).Name, value);}
/// <summary>
/// The value is the element's GUID in the callers here, and TreeViewStateStore keys saved expansion
/// on that value.
/// </summary>
private static System.Web.UI.WebControls.TreeNode CreateNode(string text,string target,string value){System.Web.UI.WebControls.TreeNode node = new System.Web.UI.WebControls.TreeNode(text, value);node.Target = target;return node;}
/// <summary>
/// Uses the same StringTable entry as the Target that the visitor uses for control-group nodes.
/// </summary>
internal static System.Web.UI.WebControls.TreeNode CreateSheetNode(string text,string value){System.Web.UI.WebControls.TreeNode node = new System.Web.UI.WebControls.TreeNode(text, value);node.Target = StringTable.ajh(-731827835);return node;}
internal static System.Web.UI.WebControls.TreeNode CreateRoomNode(string text,string value){System.Web.UI.WebControls.TreeNode node = new System.Web.UI.WebControls.TreeNode(text, value);node.Target = StringTable.ajh(-731831924);return node;}
internal static System.Web.UI.WebControls.TreeNode CreateLevelNode(string text,string value){System.Web.UI.WebControls.TreeNode node = new System.Web.UI.WebControls.TreeNode(text, value);node.Target = StringTable.ajh(-731831917);return node;}
private sealed class TreeNodeVisitor: BelviVel.EldalorDocVisitor<System.Web.UI.WebControls.TreeNode>
{
public TreeNodeVisitor() : base(){}
/// <summary>
/// One instance serves every BuildTree call. The visitor has no fields, so sharing it carries no
/// state between calls.
/// </summary>
private static readonly TreeNodeBuilder.TreeNodeVisitor instance = new TreeNodeBuilder.TreeNodeVisitor();
public static TreeNodeBuilder.TreeNodeVisitor GetInstance(){return TreeNodeBuilder.TreeNodeVisitor.instance;}
/// <summary>
/// Project and building nodes use the same Target entry, so Target alone does not tell them apart.
/// </summary>
public override System.Web.UI.WebControls.TreeNode Visit(BelviVel.EldalorDocProject project){if((project == null)){return null;}return TreeNodeBuilder.CreateNode(project.Name, StringTable.ajh(-731827741), project.StrGUID);}
public override System.Web.UI.WebControls.TreeNode Visit(BelviVel.EldalorDocBuilding building){if((building == null)){return null;}return TreeNodeBuilder.CreateNode(building.Name, StringTable.ajh(-731827741), building.StrGUID);}
public override System.Web.UI.WebControls.TreeNode Visit(BelviVel.EldalorDocLevel level){if((level == null)){return null;}return TreeNodeBuilder.CreateNode(level.Name, StringTable.ajh(-731827716), level.StrGUID);}
public override System.Web.UI.WebControls.TreeNode Visit(BelviVel.EldalorDocRoom room){if((room == null)){return null;}return TreeNodeBuilder.CreateNode(room.Name, StringTable.ajh(-731827832), room.StrGUID);}
public override System.Web.UI.WebControls.TreeNode Visit(BelviVel.EldalorDocControlGroup controlGroup){if((controlGroup == null)){return null;}return TreeNodeBuilder.CreateNode(controlGroup.Name, StringTable.ajh(-731827835), controlGroup.StrGUID);}
/// <summary>
/// The icon is set only when the parent is a control group; elsewhere the node has no icon. The
/// connected icon also requires that ControlsUtil does not report the connection name as already
/// used, so a connected switch whose connection is taken shows as disconnected.
/// </summary>
public override System.Web.UI.WebControls.TreeNode Visit(BelviVel.EldalorDocTimeSwitch timeSwitch){System.Web.UI.WebControls.TreeNode node = TreeNodeBuilder.CreateNode(timeSwitch.Name, StringTable.ajh(-731827974), timeSwitch.StrGUID);if((timeSwitch.Parent is BelviVel.EldalorDocControlGroup)){node.ImageUrl = (timeSwitch.IsConnected && !EldalorLotseProjekt.App_Code.BuildingStructure.Controls.Util.ControlsUtil.IsConnectionAlreadyUsed(timeSwitch.ConnectionName)) ? TreeNodeBuilder.ConnectedIconUrl : TreeNodeBuilder.DisconnectedIconUrl;}return node;}
/// <summary>
/// Follows the same icon rule as the time-switch overload: control-group parent only, connected and
/// connection not already used.
/// </summary>
public override System.Web.UI.WebControls.TreeNode Visit(BelviVel.EldalorDocStoreScene storeScene){System.Web.UI.WebControls.TreeNode node = TreeNodeBuilder.CreateNode(storeScene.Name, StringTable.ajh(-731828105), storeScene.StrGUID);if((storeScene.Parent is BelviVel.EldalorDocControlGroup)){node.ImageUrl = (storeScene.IsConnected && !EldalorLotseProjekt.App_Code.BuildingStructure.Controls.Util.ControlsUtil.IsConnectionAlreadyUsed(storeScene.ConnectionName)) ? TreeNodeBuilder.ConnectedIconUrl : TreeNodeBuilder.DisconnectedIconUrl;}return node;}
/// <summary>
/// Chooses the display text by comparing Type against StringTable entries in turn, and a type that
/// matches none leaves the text empty. The function type appends the display name of the function
/// config found by quickLink.Function, if one exists. Another type appends the link's own Name
/// after a resource prefix. Every quick-link node gets the same Target.
/// </summary>
public override System.Web.UI.WebControls.TreeNode Visit(BelviVel.EldalorDocQuickLink quickLink){string text = String.Empty;string type = quickLink.Type;if(type == StringTable.ajh(-731831729)){text = StringResources.yy();}else if(type == StringTable.ajh(-731831740)){text = StringResources.afg();}else if(type == StringTable.ajh(-731831721)){text = StringResources.uo();}else if(type == StringTable.ajh(-731827835)){text = StringResources.yk()+StringTable.ajh(-731831746);EldalorLotseProjekt.App_Code.Project.Model.DocFunctionConf functionConf = EldalorLotseProjekt.App_Code.Project.Model.DocFunctionConfs.GetFunctionConfByName(quickLink.Function);if((functionConf != null)){text += functionConf.DisplayName;}}else if(type == StringTable.ajh(-731831700)){text = StringResources.agc()+StringTable.ajh(-731831746)+quickLink.Name;}else if(type == StringTable.ajh(-731831688)){text = StringResources.abu();}else if(type == StringTable.ajh(-731831794)){text = StringResources.aee();}else if(type == StringTable.ajh(-731831786)){text = StringResources.yw();}System.Web.UI.WebControls.TreeNode node = new System.Web.UI.WebControls.TreeNode(text, quickLink.StrGUID);node.Target = StringTable.ajh(-731826401);return node;}
/// <summary>
/// Controls that the factory gives no XML name for, null or empty, get no node. The XML name found
/// becomes the node's Target through CreateControlNode.
/// </summary>
public override System.Web.UI.WebControls.TreeNode _Visit(BelviVel.EldalorDocControl control){System.Web.UI.WebControls.TreeNode node = null;string xmlName = BelviVel.EldalorDocControlFactory.Instance.GetXmlNameForControl(control);if(!(String.IsNullOrEmpty(xmlName))){node = TreeNodeBuilder.CreateControlNode(xmlName, control);}return node;}
}
}
sealed class FooterQuickLinkOp: BelviVel.EldalorDocOp
{
private EldalorLotseProjekt.Controls.SheetConfiguration.Footer.QuickLinkUC[] quickLinks;
private BelviVel.EldalorDocFooter footer;
private string centerGuid;
public FooterQuickLinkOp() : this(null){}
/// <summary>
/// Returns early if the project, its sheet configuration, its footer or any of the three quick-link
/// lists is null; footer, Executor and op type then stay unset. Otherwise the center GUID is taken
/// from the first center child when the center area is occupied, and is empty when it is not.
/// </summary>
public FooterQuickLinkOp(EldalorLotseProjekt.App_Code.Project.Model.DocProject project) : base((BelviVel.EldalorDocBase)null){if((((project == null) || (project.SheetConfiguartion == null)) || ((project.SheetConfiguartion.Footer == null) || (project.SheetConfiguartion.Footer.LeftQuickLinks == null)) || (project.SheetConfiguartion.Footer.CenterQuickLinks == null)) || (project.SheetConfiguartion.Footer.RightQuickLinks == null)){return;}this.SetFooter(project.SheetConfiguartion.Footer);CurrentProject = project;Executor = project;SetOpType();SetCenterGuid(this.GetFooter().IsCenterAreaOccupied ? this.GetFooter().CenterQuickLinks.Children[0].StrGUID : String.Empty);}
public EldalorLotseProjekt.Controls.SheetConfiguration.Footer.QuickLinkUC[] GetQuickLinks(){return quickLinks;}
public void SetQuickLinks(EldalorLotseProjekt.Controls.SheetConfiguration.Footer.QuickLinkUC[] value){quickLinks = value;}
public BelviVel.EldalorDocFooter GetFooter(){return footer;}
public void SetFooter(BelviVel.EldalorDocFooter value){footer = value;}
public string GetCenterGuid(){return centerGuid;}
public void SetCenterGuid(string value){centerGuid = value;}
/// <summary>
/// A null array gives false. Only visible links of one specific type are checked. Each needs a
/// valid trimmed name and an icon list index other than 0, since index 0 counts as no icon chosen.
/// Both error flags are set on each checked link, even after an earlier link has already failed.
/// </summary>
public override bool IsDataValid(){bool isValid = (GetQuickLinks() != null);if(GetQuickLinks() != null){foreach(EldalorLotseProjekt.Controls.SheetConfiguration.Footer.QuickLinkUC quickLink in GetQuickLinks()){if((quickLink.Visible && (quickLink.Type == StringTable.ajh(-731831700)))){isValid = (isValid && NameValidator.IsValidEntryName(quickLink.Name.Trim()) && (quickLink.Icon_DDL.SelectedIndex != 0));quickLink.NameLabelUC.ShowError = !(NameValidator.IsValidEntryName(quickLink.Name.Trim()));quickLink.IconLabelUC.ShowError = (quickLink.Icon_DDL.SelectedIndex == 0);}}}return isValid;}
public override void SetOpType(){m_OpType = JSADocOpType.EditFooter;}
}
sealed class ControlPositionOp: BelviVel.EldalorDocOp
{
private BelviVel.EldalorDocBase source;
/// <summary>
/// The element to move goes to the base. Position is copied from the source once, here, so later
/// changes to the source do not reach this op. Executor takes whatever CurrentProject holds after
/// base construction.
/// </summary>
public ControlPositionOp(BelviVel.EldalorDocBase sourceElement,BelviVel.EldalorDocBase element) : base(element){SetSource(sourceElement);Position = GetSource().GetPosition();SetOpType();Executor = CurrentProject;}
internal BelviVel.EldalorDocBase GetSource(){return source;}
internal void SetSource(BelviVel.EldalorDocBase value){source = value;}
/// <summary>
/// Only checks that an element exists; the source and position are not validated.
/// </summary>
public override bool IsDataValid(){return !(Element == null);}
public override void SetOpType(){m_OpType = JSADocOpType.Move;}
}
static class ByteXorTransform
{
/// <summary>
/// Reads key[0], key[1] and key[2], so the key needs at least three bytes. Only the first
/// data.Length &amp; 0xFF bytes are changed, in place; for a 260-byte array that is 4 bytes. Each
/// byte is XORed with key[1], with the previous input byte plus 3 (starting from a value mixed from
/// the length and key[1]), and with one byte of a mask. A linear congruential step on the seed runs
/// at every even index, and its upper 16 bits give the mask for two bytes, low byte first. Because
/// chaining uses the input byte, the result depends on the direction it is applied in.
/// </summary>
public static byte[] Transform(byte[] key,byte[] data){byte keyByte = (byte)(key[1] >> 0 & 0xFF);int length = (data.Length >> 0 & 0xFF);byte previous = (byte)((length + 11 ^ keyByte + 7) >> 0 & 0xFF);uint seed = (key[0] | (uint)key[2] << 8) + ((uint)previous << 3);ushort random = 0;for(int index = 0;(index < length);index++){if(((index & 1) == 0)){seed = seed * 214013u + 2531011u;random = (ushort)((seed >> 16) >> 0 & 0xFFFF);}byte mask = (byte)(random >> 0 & 0xFF);random >>= 8;byte current = data[index];data[index] = (byte)(current ^ keyByte ^ (previous + 3) ^ mask >> 0 & 0xFF);previous = current;}return data;}
}
sealed partial class RoomStructureOp: BelviVel.EldalorDocOp
{
private System.Collections.Generic.List<string> names;
private RoomOpState validationState;
/// <summary>
/// Same session-based setup as BuildingStructureOp, but the op type is AddControlGroups.
/// </summary>
public RoomStructureOp() : base((BelviVel.EldalorDocBase)null){CurrentProject = (BelviVel.EldalorDocProject)SessionState2.GetProject();m_OpType = JSADocOpType.AddControlGroups;SetValidationState(RoomOpState.Valid);}
public System.Collections.Generic.List<string> GetNames(){return names;}
public void SetNames(System.Collections.Generic.List<string> value){names = value;}
public EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocBuilding GetBuilding(){return SessionState2.GetBuilding();}
public void SetBuilding(EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocBuilding value){SessionState2.SetBuilding(value);}
public EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocLevel GetLevel(){return SessionState2.GetLevel();}
public void SetLevel(EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocLevel value){SessionState2.SetLevel(value);}
public EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocRoom GetRoom(){return SessionState2.GetRoom();}
public void SetRoom(EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocRoom value){SessionState2.SetRoom(value);}
public RoomOpState GetValidationState(){return validationState;}
public void SetValidationState(RoomOpState value){validationState = value;}
/// <summary>
/// Mirrors BuildingStructureOp.IsDataValid with IsValidLabelName, on names that are not trimmed
/// first. Indexes 0 to 4 map to InvalidName1 to InvalidName5, and a later index fails with no state
/// change. After the names, building, level and room are checked in that order, and the first
/// missing one sets its state.
/// </summary>
public override bool IsDataValid(){for(int index = 0;(index < GetNames().Count);index++){if(!NameValidator.IsValidLabelName(GetNames()[index])){switch(index){case 0:SetValidationState(RoomOpState.InvalidName1);break;case 1:SetValidationState(RoomOpState.InvalidName2);break;case 2:SetValidationState(RoomOpState.InvalidName3);break;case 3:SetValidationState(RoomOpState.InvalidName4);break;case 4:SetValidationState(RoomOpState.InvalidName5);break;}return false;}}if((GetBuilding() == null)){SetValidationState(RoomOpState.MissingBuilding);return false;}if((GetLevel() == null)){SetValidationState(RoomOpState.MissingLevel);return false;}if((GetRoom() == null)){SetValidationState(RoomOpState.MissingRoom);return false;}return true;}
}
sealed partial class KeyValueValidationOp: BelviVel.EldalorDocOp
{
private string name;
private KeyValueValidationState validationState;
/// <summary>
/// Entry titles mapped to counts. IsDataValid checks only the keys, and reads the dictionary with
/// no null check, so it must be set first.
/// </summary>
private System.Collections.Generic.Dictionary<string,int> entryCounts;
/// <summary>
/// Starts in the Valid state with the given project, which may be null; IsDataValid reports that
/// case as MissingProject.
/// </summary>
public KeyValueValidationOp(EldalorLotseProjekt.App_Code.Project.Model.DocProject project) : base((BelviVel.EldalorDocBase)null){m_OpType = JSADocOpType.AddBuilding;SetValidationState(KeyValueValidationState.Valid);CurrentProject = project;}
public string GetName(){return name;}
public void SetName(string value){name = value;}
public KeyValueValidationState GetValidationState(){return validationState;}
public void SetValidationState(KeyValueValidationState value){validationState = value;}
public System.Collections.Generic.Dictionary<string,int> GetEntryCounts(){return entryCounts;}
public void SetEntryCounts(System.Collections.Generic.Dictionary<string,int> value){entryCounts = value;}
/// <summary>
/// Checks the name with IsValidCodeName first, then each trimmed key in the dictionary's
/// enumeration order, counting positions from 1. The first bad key stops the check; for example, a
/// bad third key sets InvalidEntry3. The project is checked last.
/// </summary>
public override bool IsDataValid(){if(!(NameValidator.IsValidCodeName(GetName()))){SetValidationState(KeyValueValidationState.InvalidName);return false;}int position = 1;foreach(System.Collections.Generic.KeyValuePair<string, int> entry in GetEntryCounts()){if(!(NameValidator.IsValidTitleName(entry.Key.Trim()))){SetEntryError(position);return false;}position++;}if((CurrentProject == null)){SetValidationState(KeyValueValidationState.MissingProject);return false;}return true;}
/// <summary>
/// Positions 1 to 5 map to InvalidEntry1 to InvalidEntry5. Any other position leaves the state as
/// it was, though IsDataValid still returns false.
/// </summary>
private void SetEntryError(int position){switch(position){case 1:SetValidationState(KeyValueValidationState.InvalidEntry1);break;case 2:SetValidationState(KeyValueValidationState.InvalidEntry2);break;case 3:SetValidationState(KeyValueValidationState.InvalidEntry3);break;case 4:SetValidationState(KeyValueValidationState.InvalidEntry4);break;case 5:SetValidationState(KeyValueValidationState.InvalidEntry5);break;}}
}
sealed class UserAccount
{
private ProjectCollection projects;
private WorkspaceDirectories directories;
private string userName;
private bool fileExists;
/// <summary>
/// Starts empty so MatchesPasswordHash has a value to compare against when no hash file exists.
/// </summary>
private string passwordHash = String.Empty;
/// <summary>
/// Directories are assigned first because the project collection and both file checks depend on
/// them.
/// </summary>
internal UserAccount(WorkspaceDirectories workspaceDirectories,string name) : base(){directories = workspaceDirectories;SetUserName(name);projects = new ProjectCollection(directories);ReadPasswordHash();CheckFileExists();}
internal string GetUserName(){return userName;}
internal void SetUserName(string value){userName = value;}
internal bool GetFileExists(){return fileExists;}
internal void SetFileExists(bool value){fileExists = value;}
/// <summary>
/// Checks only that a fixed-name file exists under the workspace root; its content is not read.
/// </summary>
private void CheckFileExists(){string path = System.IO.Path.Combine(directories.GetRootPath(), StringTable.ajh(-731829080));SetFileExists(System.IO.File.Exists(path));}
/// <summary>
/// Keeps only the first line of the file. A missing file leaves the hash empty; a read failure is
/// logged and the hash keeps its prior value; an empty file makes ReadLine return null, which is
/// turned into an empty string.
/// </summary>
private void ReadPasswordHash(){string path = System.IO.Path.Combine(directories.GetRootPath(), StringTable.ajh(-731829061));if(System.IO.File.Exists(path)){try{using(System.IO.TextReader reader = new System.IO.StreamReader(path)){passwordHash = reader.ReadLine();}}catch(System.Exception exception){log.Warn(StringTable.ajh(-731829175), exception);}if((passwordHash == null)){passwordHash = String.Empty;}}}
internal ProjectCollection GetProjects(){return projects;}
internal string GetPasswordHash(){return passwordHash;}
internal WorkspaceDirectories GetDirectories(){return directories;}
/// <summary>
/// Exact string comparison. A null argument gives false while the stored hash is non-null.
/// </summary>
internal bool MatchesPasswordHash(string hash){return passwordHash.Equals(hash);}
/// <summary>
/// Writes the hash with no trailing newline, replacing the file. If writing fails, the error is
/// logged and the in-memory hash is still updated, so memory and disk can differ until the next
/// save.
/// </summary>
internal void SavePasswordHash(string hash){string path = System.IO.Path.Combine(directories.GetRootPath(), StringTable.ajh(-731829061));System.IO.StreamWriter writer = null;try{using(writer = System.IO.File.CreateText(path)){writer.Write(hash);}}catch(System.Exception exception){log.Warn(StringTable.ajh(-731829134), exception);}passwordHash = hash;}
private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(UserAccount));
/// <summary>
/// Null or empty input is returned unchanged, not hashed. Otherwise the UTF-8 bytes are hashed with
/// SHA-512 and the 64-byte result is Base64 encoded; 64 bytes form 22 three-byte groups, giving 88
/// characters with padding.
/// </summary>
internal static string ComputeHash(string text){if(String.IsNullOrEmpty(text)){return text;}byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);System.Security.Cryptography.HashAlgorithm algorithm = new System.Security.Cryptography.SHA512Managed();byte[] hash = algorithm.ComputeHash(bytes);string result = System.Convert.ToBase64String(hash);return result;}
/// <summary>
/// Opens the named project's directory through the workspace and appends a fixed file name from
/// StringTable.
/// </summary>
internal string GetFilePath(string name){return System.IO.Path.Combine(directories.Open(name).GetProjectDirectory(), StringTable.ajh(-731829200));}
/// <summary>
/// The folder of the named project, whether or not it exists yet.
/// </summary>
internal string GetProjectFolderPath(string name){return directories.GetFullPath(name);}
/// <summary>
/// The guest user counts as not logged in.
/// </summary>
internal bool UserIsLoggedIn(){return GetUserName() != AppPaths.NameGuest;}
}
sealed class DocProjectXmlReader: BelviVel.EldalorDocXmlReader
{
public DocProjectXmlReader(string path,string schema) : base(path, schema){}
/// <summary>
/// Hands the base reader a new app-specific DocProject on each call, in place of the library's own
/// project type.
/// </summary>
public override BelviVel.EldalorDocProject GenerateProject(){return new EldalorLotseProjekt.App_Code.Project.Model.DocProject();}
}
sealed class ChartConfigurationOp: CopyOperation
{
private BelviVel.EldalorDocCsChartsConfigurations pendingConfigurations;
/// <summary>
/// With a null project, nothing is set and ApplyCopyMode is not called, so both configuration
/// getters give null and IsDataValid reports false.
/// </summary>
public ChartConfigurationOp(BelviVel.EldalorDocProject project) : base(CopyOperation.EditMode.Edit){if((project != null)){CurrentProject = project;ApplyCopyMode();}}
/// <summary>
/// Reads and writes through CurrentProject, so the live configuration belongs to the project and
/// not to this op.
/// </summary>
public BelviVel.EldalorDocCsChartsConfigurations GetChartsConfigurations(){if((CurrentProject == null)){return null;}return CurrentProject.CsChartsConfigurations;}
public void SetChartsConfigurations(BelviVel.EldalorDocCsChartsConfigurations value){if((CurrentProject != null)){CurrentProject.CsChartsConfigurations = value;}}
public BelviVel.EldalorDocCsChartsConfigurations GetPendingConfigurations(){return pendingConfigurations;}
public void SetPendingConfigurations(BelviVel.EldalorDocCsChartsConfigurations value){pendingConfigurations = value;}
/// <summary>
/// The pending copy is a deep clone that gets the original's Parent, so edits stay off the live
/// configuration until commit. If the clone is not of the expected type, the as-cast yields null
/// and no Parent is set.
/// </summary>
protected override void CreateDeepWorkingCopy(){SetPendingConfigurations(this.GetChartsConfigurations().DeepClone() as BelviVel.EldalorDocCsChartsConfigurations);if((this.GetPendingConfigurations() != null)){this.GetPendingConfigurations().Parent = this.GetChartsConfigurations().Parent;}}
public override bool IsDataValid(){return ((GetPendingConfigurations() != null) && (GetChartsConfigurations() != null) && (CurrentProject != null));}
/// <summary>
/// Does nothing unless the op is valid and CurrentProject is a DocProject. Otherwise it swaps the
/// pending copy into the project, marks the project modified, saves it and calls ApplyCopyMode
/// again.
/// </summary>
public void CommitConfigurations(){EldalorLotseProjekt.App_Code.Project.Model.DocProject project = CurrentProject as EldalorLotseProjekt.App_Code.Project.Model.DocProject;if((IsDataValid() && (project != null))){SetChartsConfigurations(this.GetPendingConfigurations());project.IsModified = true;project.SaveIfModified();ApplyCopyMode();}}
}
sealed class ContainerOp: BelviVel.EldalorDocOp
{
private ClipboardState owner;
private BelviVel.EldalorDocContainer destination;
/// <summary>
/// No element is given to the base, so the target container has to come through Executor before
/// IsDataValid can pass.
/// </summary>
public ContainerOp(ClipboardState clipboardState) : base((BelviVel.EldalorDocBase)null){SetOwner(clipboardState);SetOpType();}
protected void SetOwner(ClipboardState value){owner = value;}
public ClipboardState GetOwner(){return owner;}
public void SetDestination(BelviVel.EldalorDocContainer value){destination = value;}
public BelviVel.EldalorDocContainer GetDestination(){return destination;}
/// <summary>
/// Valid only when Executor is a container; the destination field is not checked here.
/// </summary>
public override bool IsDataValid(){return !((Executor as BelviVel.EldalorDocContainer) == null);}
public override void SetOpType(){m_OpType = BelviVel.EldalorDocOp.JSADocOpType.MoveTo;}
}
static class WebPageGuard
{
/// <summary>
/// A null page is never redirected. License refused or invalid sends every page except License to
/// the license URL, and locked sends every page except AppReg to the registration URL. Unlocked and
/// unlocked-later follow the same rule: with no project, pages other than Default and Options go to
/// the start URL; with a project, pages other than FloorPlan and Options go to the floor plan.
/// Other states cause no redirect.
/// </summary>
internal static void RedirectIfNotAllowed(System.Web.HttpContext context,System.Web.UI.Page page,BelviVel.EldalorDocProject project){if((page == null)){return;}bool isDefaultPage = (null != (page as EldalorLotseProjekt._Default));bool isFloorPlanPage = (null != (page as EldalorLotseProjekt.FloorPlan));bool isOptionsPage = (null != (page as EldalorLotseProjekt.Options));bool isAppRegPage = (null != (page as EldalorLotseProjekt.AppReg));bool isLicensePage = (null != (page as EldalorLotseProjekt.License));string redirectUrl = null;switch(EldalorLotseProjekt.Global.EldalorNaviState){case EldalorLotseProjekt.Global.ApplicationState.lisenceRefused:if(!isLicensePage){redirectUrl = StringTable.ajh(-731830508);}break;case EldalorLotseProjekt.Global.ApplicationState.lisenceFileInvalid:if(!isLicensePage){redirectUrl = StringTable.ajh(-731830508);}break;case EldalorLotseProjekt.Global.ApplicationState.unlockedLater:if((project == null) && !isDefaultPage && !isOptionsPage){redirectUrl = StringTable.ajh(-731830465);}else if((project != null) && !isFloorPlanPage && !isOptionsPage){redirectUrl = EldalorLotseProjekt.FloorPlan.PagePath;}break;case EldalorLotseProjekt.Global.ApplicationState.locked:if(!isAppRegPage){redirectUrl = StringTable.ajh(-731830590);}break;case EldalorLotseProjekt.Global.ApplicationState.unlocked:if((project == null) && !isDefaultPage && !isOptionsPage){redirectUrl = StringTable.ajh(-731830465);}else if((project != null) && !isFloorPlanPage && !isOptionsPage){redirectUrl = EldalorLotseProjekt.FloorPlan.PagePath;}break;}if(!(String.IsNullOrEmpty(redirectUrl))){EldalorLotseProjekt.App_Code.App.Controller.EldalorNaviPage.RedirectSafely(context.Response, redirectUrl);}}
/// <summary>
/// The WMI query runs through its stand-in (stubs/LicenceCheck.cs): this machine's id, or null.
/// </summary>
internal static string GetMachineId(){return MachineIdQuery.Run(StringTable.ajh(-731830570), StringTable.ajh(-731830274));}
}
