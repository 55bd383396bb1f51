using System;
using System.Collections.Generic;
using BelviVel;

namespace EldalorLotseProjekt.App_Code.BuildingStructure.Model
{
  /// <summary>
  /// Room (flat) of a floor; its children are DocControlGroup groups.
  /// </summary>
  [Serializable]
  internal sealed class DocRoom : EldalorDocRoom
  {
    public DocRoom(string theName, EldalorDocBase theParent)
      : base(theName, theParent)
    {
    }

    public override EldalorDocBase CreateChild(string theName)
    {
      DocControlGroup child = new DocControlGroup(theName, this);

      Add(child);

      return child;
    }

    /// <summary>
    /// Inserting control groups creates one group per name; its inverse deletes them. Other
    /// operations go to the project.
    /// </summary>
    public override EldalorDocOp Apply(EldalorDocOp theOp)
    {
      RoomStructureOp insertOp = theOp as RoomStructureOp;
      if (insertOp == null || insertOp.OpType != EldalorDocOp.JSADocOpType.AddControlGroups)
      {
        return Project.Apply(theOp);
      }
      List<EldalorDocBase> groups = new List<EldalorDocBase>();
      foreach (string name in insertOp.GetNames())
      {
        groups.Add(CreateChild(name));
      }
      return DocLevel.Saved(Project, new DocOpDelete(groups));
    }

    public override bool CanPaste(EldalorDocBase theNode)
    {
      return theNode is DocControlGroup;
    }
  }
}
