using System;
using BelviVel;

namespace EldalorLotseProjekt.App_Code.BuildingStructure.Model
{
  /// <summary>
  /// Building of the project; its children are DocLevel floors.
  /// </summary>
  [Serializable]
  internal sealed class DocBuilding : EldalorDocBuilding
  {
    public DocBuilding(string theName, EldalorDocBase theParent)
      : base(theName, theParent)
    {
    }

    public override EldalorDocBase CreateChild(string theName)
    {
      DocLevel child = new DocLevel(theName, this);

      Add(child);

      return child;
    }

    /// <summary>
    /// Paste, delete and edit operations that name this element as executor are applied, and
    /// the project saved, by the project.
    /// </summary>
    public override EldalorDocOp Apply(EldalorDocOp theOp)
    {
      return Project.Apply(theOp);
    }

    public override bool CanPaste(EldalorDocBase theNode)
    {
      return theNode is DocLevel;
    }
  }
}
