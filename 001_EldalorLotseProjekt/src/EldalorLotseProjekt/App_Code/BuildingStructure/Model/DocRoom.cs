using System;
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

    public override bool CanPaste(EldalorDocBase theNode)
    {
      return theNode is DocControlGroup;
    }
  }
}
