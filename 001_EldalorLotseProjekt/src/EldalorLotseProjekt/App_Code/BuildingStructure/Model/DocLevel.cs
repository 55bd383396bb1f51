using System;
using System.Collections.Generic;
using BelviVel;

namespace EldalorLotseProjekt.App_Code.BuildingStructure.Model
{
  /// <summary>
  /// Floor of a building; its children are DocRoom flats.
  /// </summary>
  [Serializable]
  internal sealed class DocLevel : EldalorDocLevel
  {
    public DocLevel(string theName, EldalorDocBase theParent)
      : base(theName, theParent)
    {
    }

    public override EldalorDocBase CreateChild(string theName)
    {
      DocRoom child = new DocRoom(theName, this);

      Add(child);

      return child;
    }

    /// <summary>
    /// Inserting rooms (RoomCreationUC) creates one room per entry name; its inverse deletes
    /// them. Other operations go to the project.
    /// </summary>
    public override EldalorDocOp Apply(EldalorDocOp theOp)
    {
      BuildingStructureOp insertOp = theOp as BuildingStructureOp;
      if (insertOp == null || insertOp.OpType != EldalorDocOp.JSADocOpType.AddRooms)
      {
        return Project.Apply(theOp);
      }
      List<EldalorDocBase> rooms = new List<EldalorDocBase>();
      foreach (string name in insertOp.GetEntryNames())
      {
        rooms.Add(CreateChild(name.Trim()));
      }
      return Saved(Project, new DocOpDelete(rooms));
    }

    /// <summary>
    /// The project exports itself after a change, as after its own operations.
    /// </summary>
    internal static EldalorDocOp Saved(EldalorDocProject theProject, EldalorDocOp inverse)
    {
      EldalorLotseProjekt.App_Code.Project.Model.DocProject project = theProject as EldalorLotseProjekt.App_Code.Project.Model.DocProject;
      if (project != null)
      {
        project.IsModified = true;
        project.SaveIfModified();
      }
      return inverse;
    }

    public override bool CanPaste(EldalorDocBase theNode)
    {
      return theNode is DocRoom;
    }
  }
}
