/*
 * Keeps the project document in step with edits by applying operations to it and returning a
 * matching inverse operation for each: adding a building returns a delete of it, and a move
 * returns a move back. Apply sends each operation through ApplyIntern's switch on its type. It
 * then calls SaveIfModified, which exports the project into session state and rebuilds connection
 * usage. The shared IsModified flag links the two steps. Moves, pastes and reinserts also keep the
 * channel occupancy of the time switch and store scene configurations in line with each control's
 * runtime channel maps.
 */
using System;
using System.Collections.Generic;
using System.Web;
using BelviVel;
using EldalorLotseProjekt.App_Code.BuildingStructure.Model;
using EldalorLotseProjekt.App_Code.Project.Model;

namespace EldalorLotseProjekt.App_Code.Project.Model
{
  [Serializable]
  internal sealed class DocProject : BelviVel.EldalorDocProject
  {
    #region logging

    private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(Project.Model.DocProject));

    #endregion

    /// <summary>
    /// Chains to the GUID constructor, so this path also starts with IsModified cleared.
    /// </summary>
    public DocProject() : this(string.Empty) { }

    /// <summary>
    ///  Initialisierung mit GUID als String
    /// </summary>
    public DocProject(string theGUID)
      : base(theGUID)
    {
      // A new project starts unmodified, so SaveIfModified exports nothing until an applied
      // operation sets the flag.
      IsModified = false;
    }

    /// <summary>
    ///   Export des Projekts, falls das Dokument geändert wurde
    /// </summary>
    internal void SaveIfModified()
    {
      if (IsModified)
      {
        // The export result becomes the session saved state. Connection usage is then rebuilt from
        // the session project so it reflects the edit just made.
        SessionState2.SetIsSaved(ProjectExporter.Export(SessionState2.GetUser().GetDirectories(), this));

        EldalorLotseProjekt.App_Code.BuildingStructure.Controls.Util.ControlsUtil.RebuildConnectionUsage(SessionState2.GetProject());

        // Cleared only after both the export and the rebuild have returned; if either throws, the
        // flag stays set.
        IsModified = false;
      }
    }

    /// <summary>
    ///   Anwendung der Docu-Operationen im Projekt
    /// </summary>
    public override EldalorDocOp Apply(EldalorDocOp theAktOp)
    {
      EldalorDocOp inverseOp = null;

      // An exception from ApplyIntern is logged at debug level and rethrown unchanged, so
      // SaveIfModified is skipped and a failed operation is never exported.
      try
      {
        inverseOp = ApplyIntern(theAktOp);
      }
      catch (Exception exce)
      {
        logger.Debug(exce.Message);
        throw;
      }

      // Runs after every operation that did not throw, including unknown types, but exports only
      // when IsModified is set.
      SaveIfModified();

      return inverseOp;
    }

    /// <summary>
    ///  Anwendung der Docu-Operationen im Projekt auf Projektebene
    /// </summary>
    private EldalorDocOp ApplyIntern(EldalorDocOp theAktOp)
    {
      BelviVel.EldalorDocOp inverseOp = null;

      // Known operation types count as modifying. The default branch leaves the flag as it was, so
      // an export that failed before is tried again by the next Apply.
      bool docModified = true;

      switch (theAktOp.OpType)
      {
        case EldalorDocOp.JSADocOpType.AddRoom:
          KeyValueValidationOp roomData = theAktOp as KeyValueValidationOp;
          // Returning here skips the flag update at the end, so an AddRoom that is not a
          // KeyValueValidationOp leaves IsModified unchanged.
          if (roomData == null)
          {
            return null;
          }

          // CreateChild on the project always builds a DocBuilding and adds it to this project, so
          // the cast succeeds.
          EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocBuilding newBuilding =
            CreateChild(roomData.GetName()) as EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocBuilding;

          // Levels are numbered from 1 in the order GetEntryCounts yields them, and each entry's
          // count is the number of apartments on that level.
          int levelNo = 1;
          foreach (KeyValuePair<string, int> pair in roomData.GetEntryCounts())
          {
            EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocLevel newLevel =
              newBuilding.CreateChild(pair.Key) as EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocLevel;

            for (int apCount = 0; apCount < pair.Value; apCount++)
            {
              // The numbers are joined as text, not added: level 2, apartment 3 gives the suffix
              // "23", and level 1, apartment 12 gives "112".
              newLevel.CreateChild(StringResources.GetApartmentName() + CommonStrings.APARTMENT_NUMBER_SEPARATOR + levelNo + (apCount + 1));
            }

            levelNo += 1;
          }

          inverseOp = new EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocOpDelete(newBuilding);
          break;

        case EldalorDocOp.JSADocOpType.MoveBack:
          inverseOp = MoveElement(theAktOp as CopyOperation);
          break;

        case EldalorDocOp.JSADocOpType.MoveFuture:
          inverseOp = MoveElementBack(theAktOp as ControlPositionOp);
          break;

        case EldalorDocOp.JSADocOpType.MoveTo:
          inverseOp = RecreateElement(theAktOp);
          break;

        case EldalorDocOp.JSADocOpType.Paste:
          inverseOp = DeleteControls(theAktOp);
          break;

        case EldalorDocOp.JSADocOpType.PasteLinked:
          inverseOp = ReinsertDeleted(theAktOp);
          break;

        case EldalorDocOp.JSADocOpType.ElementOverviewAllDelete:
          inverseOp = OpElementOverviewRemoveAll(theAktOp as ElementInfoOperation);
          break;

        case EldalorDocOp.JSADocOpType.TimeSwitchOverviewAllDelete:
          inverseOp = OpTimeSwitchOverviewRemoveAll(theAktOp as ElementInfosOp);
          break;

        case EldalorDocOp.JSADocOpType.QuicklinkAllDelete:
          inverseOp = OpQuicklinkRemoveAll(theAktOp as FooterQuickLinkOp);
          break;

        // This case and the weather case return no inverse operation but still mark the document
        // modified.
        case EldalorDocOp.JSADocOpType.PageConfUpdateFunctions:
          OpPageConfUpdateFunctions(theAktOp as ValidatedOperation);
          break;

        case EldalorDocOp.JSADocOpType.WeatherConfUpdate:
          OpWeatherConfUpdate(theAktOp as WeatherOperation);
          break;

        default:
          docModified = false;
          break;
      }

      // The flag is only ever raised here, never cleared; SaveIfModified is the only place that
      // resets it.
      IsModified = IsModified || docModified;

      return inverseOp;
    }

    /// <summary>
    /// For each element info control, creates one overview chart child named after the control and
    /// returns one delete covering all of them. It returns null when the operation is not an
    /// ElementInfoOperation, when Charts is null or when there are no controls.
    /// </summary>
    private EldalorDocOp OpElementOverviewRemoveAll(ElementInfoOperation theDocOp)
    {
      if (theDocOp == null || Charts == null)
      {
        return null;
      }

      EldalorDocOp inverseOp = null;

      IList<BelviVel.EldalorDocBase> deletedElements = new List<BelviVel.EldalorDocBase>();

      foreach (EldalorLotseProjekt.Controls.PageRoom.ElementInfos.ElementInfosUserControlUC control in theDocOp.GetElementInfos())
      {
        BelviVel.EldalorDocCsChart element = Charts.CreateChild(Tags.XML_TAG_ELEMENT_OVERVIEW_ELEMENT, control.Name) as BelviVel.EldalorDocCsChart;

        deletedElements.Add(element);
      }

      if (deletedElements.Count > 0)
      {
        inverseOp = new EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocOpDelete(deletedElements);
      }

      return inverseOp;
    }

    private EldalorDocOp OpTimeSwitchOverviewRemoveAll(ElementInfosOp theDocOp)
    {
      if (theDocOp == null || TimeSwitches == null)
      {
        return null;
      }

      EldalorDocOp inverseOp = null;

      IList<BelviVel.EldalorDocBase> deletedElements = new List<BelviVel.EldalorDocBase>();

      foreach (EldalorLotseProjekt.Controls.PageRoom.ElementInfos.ElementInfosUserControlUC control in theDocOp.GetElementInfos())
      {
        // The child is created with an empty name and named afterwards from the control.
        BelviVel.EldalorDocTimeSwitch element =
          TimeSwitches.CreateChild(Tags.XML_TAG_TIMESWITCH_OVERVIEW_ELEMENT, string.Empty) as BelviVel.EldalorDocTimeSwitch;

        element.Name = control.Name;

        deletedElements.Add(element);
      }

      if (deletedElements.Count > 0)
      {
        inverseOp = new EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocOpDelete(deletedElements);
      }

      return inverseOp;
    }

    /// <summary>
    /// Rebuilds footer quick links from the visible quick link controls, skipping null ones, and
    /// adds each to the footer. The dropdown's selected value picks the constructor: a path link
    /// takes the function, a function icon link takes the icon, and any other value takes neither.
    /// </summary>
    private EldalorDocOp OpQuicklinkRemoveAll(FooterQuickLinkOp theDocOp)
    {
      if (theDocOp == null || SheetConfiguartion == null || SheetConfiguartion.Footer == null)
      {
        return null;
      }

      EldalorDocOp inverseOp = null;
      IList<BelviVel.EldalorDocBase> deletedElements = new List<BelviVel.EldalorDocBase>();

      foreach (EldalorLotseProjekt.Controls.SheetConfiguration.Footer.QuickLinkUC element in theDocOp.GetQuickLinks())
      {
        if (element != null && element.Visible)
        {
          EldalorDocQuickLink quickLink = null;

          switch (element.Type_DDL.SelectedValue)
          {
            case Tags.XML_ATTRIB_PATH:
              quickLink = new BelviVel.EldalorDocQuickLink(element.Type, element.Name, element.Function, element.Area);

              DocFunctionConf config = null;

              // A function missing from FunctionConfList leaves the quick link's image source as
              // the constructor set it.
              if (DocFunctionConfs.FunctionConfList.TryGetValue(element.Function, out config))
              {
                quickLink.ImageBlock.Source = config.ImageSource;
              }
              break;
            case Tags.XML_FUNCTION_ICON:
              quickLink = new BelviVel.EldalorDocQuickLink(element.Type, element.Name, element.Icon, element.Area);
              break;
            default:
              quickLink = new BelviVel.EldalorDocQuickLink(element.Type, element.Name, element.Area);
              break;
          }

          SheetConfiguartion.Footer.Add(quickLink);

          deletedElements.Add(quickLink);
        }
      }

      if (deletedElements.Count > 0)
      {
        inverseOp = new EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocOpDelete(deletedElements);
      }

      return inverseOp;
    }

    private void OpPageConfUpdateFunctions(ValidatedOperation theDocOp)
    {
      // The working element is cast with as, so an element of another type sets Functions to null.
      this.SheetConfiguartion.Functions = theDocOp.GetWorkingElement() as BelviVel.EldalorDocFunctions;
    }

    private void OpWeatherConfUpdate(WeatherOperation theDocOp)
    {
      this.WeatherValues = theDocOp.GetWorkingElement() as BelviVel.EldalorDocWeatherValues;
    }

    /// <summary>
    /// Puts the operation's source node back at the stored position in the source's Parent and
    /// removes the current element. It returns an operation built from the same element and source
    /// before anything changes.
    /// </summary>
    internal BelviVel.EldalorDocOp MoveElementBack(ControlPositionOp theDocOp)
    {
      var moveToFutureOp = new ControlPositionOp(
        theDocOp.Element,
        theDocOp.GetSource()
        );

      // Channel tracking runs before the tree changes, while the source is not yet reinserted; the
      // old control is excluded by reference when other users of its connection name are counted.
      this.AddNodesToGenericConChannelTracker(theDocOp.Element, theDocOp.GetSource());

      theDocOp.Element.Parent.Remove(theDocOp.Element);

      // Relies on the source's Parent already being set, because the source is inserted into that
      // parent without being looked up.
      theDocOp.GetSource().Parent.InsertAt(theDocOp.Position, theDocOp.GetSource());

      // Re-points only the direct children of the inserted node to it; deeper descendants are left
      // unchanged.
      SetContainerParents(theDocOp.GetSource());

      return moveToFutureOp;
    }

    /// <summary>
    /// Mirror of MoveElementBack that uses the working element of a CopyOperation; it returns null
    /// and changes nothing when the operation is null.
    /// </summary>
    internal BelviVel.EldalorDocOp MoveElement(CopyOperation theDocOp)
    {
      ControlPositionOp moveBackOp = null;

      if (theDocOp != null)
      {
        moveBackOp = new ControlPositionOp(
          theDocOp.Element,
          theDocOp.GetWorkingElement()
          );

        this.AddNodesToGenericConChannelTracker(theDocOp.Element, theDocOp.GetWorkingElement());

        theDocOp.Element.Parent.Remove(theDocOp.Element);

        theDocOp.GetWorkingElement().Parent.InsertAt(theDocOp.Position, theDocOp.GetWorkingElement());

        SetContainerParents(theDocOp.GetWorkingElement());
      }

      return moveBackOp;
    }

    /// <summary>
    /// Acts only when both nodes are controls. The old control's channels are freed when the
    /// connection name is unchanged or no other control uses it. Example: old "A" and new "B" while
    /// another control still uses "A" keeps A's channels. The new control's channels are then
    /// occupied, but only where they are free.
    /// </summary>
    private void AddNodesToGenericConChannelTracker(BelviVel.EldalorDocBase oldDocNode, BelviVel.EldalorDocBase newDocNode)
    {
      BelviVel.EldalorDocControl oldControlNode = oldDocNode as BelviVel.EldalorDocControl;
      BelviVel.EldalorDocControl newControlNode = newDocNode as BelviVel.EldalorDocControl;

      if (oldControlNode != null && newControlNode != null)
      {
        if (oldControlNode.ConnectionName == newControlNode.ConnectionName || !CheckConnectionNameExists(oldControlNode))
        {
          RemoveRuntimeChannelConnections(oldControlNode.RuntimeChannelConnections_TimeSwitch, Project.TimeSwitchConfigurations);
          RemoveRuntimeChannelConnections(oldControlNode.RuntimeChannelConnections_StoreScene, Project.StoreSceneConfigurations);
        }

        AddRuntimeChannelConnections(newControlNode.ConnectionNameForGenericConnectionChannel, newControlNode.RuntimeChannelConnections_TimeSwitch, Project.TimeSwitchConfigurations);
        AddRuntimeChannelConnections(newControlNode.ConnectionNameForGenericConnectionChannel, newControlNode.RuntimeChannelConnections_StoreScene, Project.StoreSceneConfigurations);
      }
    }

    /// <summary>
    /// Walks the connected controls and returns true at the first control other than this one,
    /// compared by reference, whose ConnectionName is non-empty and equal. A control with an empty
    /// name always yields false.
    /// </summary>
    private bool CheckConnectionNameExists(BelviVel.EldalorDocControl control)
    {
      bool result = false;

      BelviVel.EldalorDocConnectedCtrlFilter docControlFilter = new BelviVel.EldalorDocConnectedCtrlFilter();
      EldalorDocControlIterator docControlIterator = new BelviVel.EldalorDocControlIterator(this, docControlFilter);
      EldalorDocControl docControl;

      foreach (object obj in docControlIterator)
      {
        docControl = obj as BelviVel.EldalorDocControl;
        if (!string.IsNullOrEmpty(docControl.ConnectionName) && docControl.ConnectionName == control.ConnectionName && docControl != control)
        {
          result = true;

          break;
        }
      }

      return result;
    }

    /// <summary>
    /// Each map entry pairs a connection name with a channel number; entries whose connection has
    /// no configuration are skipped.
    /// </summary>
    private void RemoveRuntimeChannelConnections(IDictionary<string, int> connections, EldalorDocGenericConnectionChannelConfs confList)
    {
      foreach (KeyValuePair<string, int> channel in connections)
      {
        EldalorDocGenericConnectionChannelConf config = confList.GetGenericConnectionChannelConfByConnectionName(channel.Key);

        if (config != null)
        {
          config.ClearChannel(channel.Value);
        }
      }
    }

    /// <summary>
    /// OccupyChannelIfFree leaves a channel that is already taken untouched, so an existing
    /// occupant is never overwritten.
    /// </summary>
    private void AddRuntimeChannelConnections(string connection, IDictionary<string, int> connections, EldalorDocGenericConnectionChannelConfs confList)
    {
      foreach (KeyValuePair<string, int> channel in connections)
      {
        confList.OccupyChannelIfFree(channel.Key, channel.Value, connection);
      }
    }

    private static void SetContainerParents(EldalorDocBase node)
    {
      EldalorDocContainer container = node as EldalorDocContainer;

      if (container != null)
      {
        foreach (EldalorDocBase child in container.Children)
        {
          child.Parent = container;
        }
      }
    }

    /// <summary>
    /// For MoveTo, adds a fresh copy of the owner to the destination and stores it back in the
    /// operation's Element, so the returned delete targets that copy. It returns null when the
    /// operation is not a ContainerOp or has no destination.
    /// </summary>
    internal BelviVel.EldalorDocOp RecreateElement(BelviVel.EldalorDocOp theDocOp)
    {
      ContainerOp moveToOp = theDocOp as ContainerOp;
      if (moveToOp != null && moveToOp.GetDestination() != null)
      {
        moveToOp.Element = moveToOp.GetOwner().CreateCopy();

        moveToOp.GetDestination().Add(moveToOp.Element);

        return new EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocOpDelete(moveToOp.Element);
      }

      return null;
    }

    /// <summary>
    /// For Paste, the operation must be a DocOpDelete. The undo operation is built from the element
    /// list before anything is removed.
    /// </summary>
    internal BelviVel.EldalorDocOp DeleteControls(BelviVel.EldalorDocOp theDocOp)
    {
      EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocOpDelete deleteOp = theDocOp as EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocOpDelete;

      DocOperation undoPasteOp = new DocOperation(deleteOp.GetElements());

      BelviVel.EldalorDocControl control;

      foreach (BelviVel.EldalorDocBase obj in deleteOp.GetElements())
      {
        control = obj as BelviVel.EldalorDocControl;

        // The check runs while the later elements are still in the tree. Two pasted controls
        // sharing "X" and no other user: the first keeps its channels because the second still
        // uses "X", then the second clears them.
        if (control != null && !CheckConnectionNameExists(control))
        {
          TimeSwitchConfigurations.ClearChannelsByConnection(control.ConnectionNameForGenericConnectionChannel);
          StoreSceneConfigurations.ClearChannelsByConnection(control.ConnectionNameForGenericConnectionChannel);
        }

        // Each element must still have a Parent, because removal goes through it.
        obj.Parent.Remove(obj);
      }

      return undoPasteOp;
    }

    /// <summary>
    /// Inserts the stored items at consecutive positions starting at the operation's Position, each
    /// into its own Parent; with Position 3, items a and b land at 3 and 4. Channels are
    /// re-occupied where free, and a delete of the same items is returned.
    /// </summary>
    internal BelviVel.EldalorDocOp ReinsertDeleted(BelviVel.EldalorDocOp theDocOp)
    {
      DocOperation undoPasteOp = theDocOp as DocOperation;

      int pos = theDocOp.Position;

      foreach (BelviVel.EldalorDocBase element in undoPasteOp.GetItems())
      {
        element.Parent.InsertAt(pos++, element);
        AddRuntimeChannelConnectionsFromDocControl(element);
      }

      EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocOpDelete delOp =
        new EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocOpDelete(undoPasteOp.GetItems());

      return delOp;
    }

    private void AddRuntimeChannelConnectionsFromDocControl(BelviVel.EldalorDocBase node)
    {
      BelviVel.EldalorDocControl control = node as BelviVel.EldalorDocControl;

      if (control != null)
      {
        foreach (KeyValuePair<string, int> channel in control.RuntimeChannelConnections_TimeSwitch)
        {
          TimeSwitchConfigurations.OccupyChannelIfFree(channel.Key, channel.Value, control.ConnectionNameForGenericConnectionChannel);
        }

        foreach (KeyValuePair<string, int> channel in control.RuntimeChannelConnections_StoreScene)
        {
          StoreSceneConfigurations.OccupyChannelIfFree(channel.Key, channel.Value, control.ConnectionNameForGenericConnectionChannel);
        }
      }
    }

    /// <summary>
    /// Every child of the project is a building, which matches CanPaste accepting only DocBuilding
    /// nodes.
    /// </summary>
    public override BelviVel.EldalorDocBase CreateChild(string theName)
    {
      EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocBuilding child = new EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocBuilding(theName, this);

      Add(child);

      return child;
    }

    public override bool CanPaste(BelviVel.EldalorDocBase theNode)
    {
      return theNode is EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocBuilding;
    }

    public override EldalorDocSheetConfiguration CreateSheetConfiguration()
    {
      EldalorDocSheetConfiguration conf = base.CreateSheetConfiguration();

      // Replaces the base Favourites with a DocFavourites bound to the same configuration.
      conf.Favourites = new DocFavourites(conf);

      return conf;
    }

    internal void RefreshChannelConnections()
    {
      UpdateChannelsWithGenericConnection();
    }

    /// <summary>
    /// Fills each connected control's runtime maps from both configurations, mapping each
    /// connection to a channel number. Entries are added, not merged: IDictionary.Add rejects a key
    /// already present, so the maps must not already hold that connection.
    /// </summary>
    private void UpdateChannelsWithGenericConnection()
    {
      BelviVel.EldalorDocConnectedCtrlFilter docControlFilter = new BelviVel.EldalorDocConnectedCtrlFilter();
      EldalorDocControlIterator docControlIterator = new BelviVel.EldalorDocControlIterator(this, docControlFilter);
      IList<KeyValuePair<EldalorDocGenericConnectionChannelConf, EldalorDocChannel>> genConChannelsForCtrlConnectionName;

      // Find all connections
      foreach (BelviVel.EldalorDocControl docControl in docControlIterator)
      {
        genConChannelsForCtrlConnectionName =
          TimeSwitchConfigurations.GetGenericConnectionChannelsByCtrlConnectionName(docControl.ConnectionNameForGenericConnectionChannel);

        foreach (KeyValuePair<EldalorDocGenericConnectionChannelConf, EldalorDocChannel> pair in genConChannelsForCtrlConnectionName)
        {
          docControl.RuntimeChannelConnections_TimeSwitch.Add(pair.Key.Connection, pair.Value.Number);
        }

        genConChannelsForCtrlConnectionName =
          StoreSceneConfigurations.GetGenericConnectionChannelsByCtrlConnectionName(docControl.ConnectionNameForGenericConnectionChannel);

        foreach (KeyValuePair<EldalorDocGenericConnectionChannelConf, EldalorDocChannel> pair in genConChannelsForCtrlConnectionName)
        {
          docControl.RuntimeChannelConnections_StoreScene.Add(pair.Key.Connection, pair.Value.Number);
        }
      }
    }

    /// <summary>
    /// Finds the property by the given name on every connected control whose ConnectionName matches
    /// and removes one key from the dictionary it holds. An unknown property name does nothing; a
    /// property of another type fails the cast.
    /// </summary>
    internal void RemoveChannelConnection(string docControlMemberName, string connectionToBeRemoved, string connectionIndex)
    {
      BelviVel.EldalorDocConnectedCtrlFilter docControlFilter = new BelviVel.EldalorDocConnectedCtrlFilter();
      EldalorDocControlIterator docControlIterator = new BelviVel.EldalorDocControlIterator(this, docControlFilter);

      // Find all connections
      foreach (BelviVel.EldalorDocControl docControl in docControlIterator)
      {
        if (docControl.ConnectionName == connectionToBeRemoved)
        {
          var propertyInfo = docControl.GetType().GetProperty(docControlMemberName);

          if (propertyInfo != null)
          {
            var connectionChannels = (IDictionary<string, int>)propertyInfo.GetValue(docControl, null);

            if (connectionChannels != null)
            {
              connectionChannels.Remove(connectionIndex);
            }
          }
        }
      }
    }
  }
}
