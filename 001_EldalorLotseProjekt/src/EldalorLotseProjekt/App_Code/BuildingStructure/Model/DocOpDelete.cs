using System.Collections.Generic;
using BelviVel;

namespace EldalorLotseProjekt.App_Code.BuildingStructure.Model
{
  /// <summary>
  /// Delete operation over a list of elements; Element is the first entry of the list. The project
  /// runs it as its Paste case and returns the DocOperation that reinserts the elements.
  /// </summary>
  internal sealed class DocOpDelete : EldalorDocOp
  {
    IList<EldalorDocBase> m_ElementList = new List<EldalorDocBase>();

    public DocOpDelete(EldalorDocBase theElement)
      : base(theElement)
    {
      SetOpType();
      Executor = CurrentProject;
    }

    public DocOpDelete(IList<EldalorDocBase> theList)
      : base(null)
    {
      SetOpType();
      m_ElementList = theList;
      Init();
      Executor = CurrentProject;
    }

    internal IList<EldalorDocBase> GetElements()
    {
      return m_ElementList;
    }

    public override EldalorDocBase Element
    {
      get
      {
        return GetElements().Count > 0 ? GetElements()[0] : null;
      }
      set
      {
        if (GetElements().Count > 0)
        {
          GetElements()[0] = value;
        }
        else
        {
          GetElements().Add(value);
        }
      }
    }

    public override bool IsDataValid()
    {
      return Element != null;
    }

    public override void SetOpType()
    {
      m_OpType = JSADocOpType.Paste;
    }
  }
}
