using System;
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

    public override bool CanPaste(EldalorDocBase theNode)
    {
      return theNode is DocRoom;
    }
  }
}
