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

    public override bool CanPaste(EldalorDocBase theNode)
    {
      return theNode is DocLevel;
    }
  }
}
