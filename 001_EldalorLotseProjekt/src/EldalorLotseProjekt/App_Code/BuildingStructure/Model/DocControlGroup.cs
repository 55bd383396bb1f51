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
      return theNode is EldalorDocControl;
    }
  }
}
