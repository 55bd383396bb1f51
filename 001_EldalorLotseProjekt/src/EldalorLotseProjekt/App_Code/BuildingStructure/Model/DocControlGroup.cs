using System;
using BelviVel;

namespace EldalorLotseProjekt.App_Code.BuildingStructure.Model
{
  /// <summary>
  /// Control group of a room; its children are the controls, which the inherited
  /// CreateChild(token, name) makes through the control factory.
  /// </summary>
  [Serializable]
  internal sealed class DocControlGroup : EldalorDocControlGroup
  {
    public DocControlGroup(string theName, EldalorDocBase theParent)
      : base(theName, theParent)
    {
    }

    public override bool CanPaste(EldalorDocBase theNode)
    {
      return theNode is EldalorDocControl;
    }
  }
}
