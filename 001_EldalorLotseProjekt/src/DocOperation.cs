using System.Collections.Generic;
using BelviVel;

/// <summary>
/// Remove operation over a list of elements. Element is the first entry of the list.
/// </summary>
internal sealed class DocOperation : EldalorDocOp
{
    // maybe later used to manipulate multiple  elements top on stack
    IList<EldalorDocBase> m_ElementList = new List<EldalorDocBase>();

    /// <summary>
    /// Construcktor
    /// </summary>
    /// <param name="e"></param>
    public DocOperation (EldalorDocBase e)
        : base(e)
    {
        SetOpType();
    }
    /// <summary>
    /// constructor for a list of elements
    /// </summary>
    /// <param name="list"></param>
    public DocOperation(IList<EldalorDocBase> list) : base(null)
    {
        SetOpType();
        m_ElementList = list;
        Init();
    }

    /// <summary>
    /// Returns the current list
    /// </summary>
    internal IList<EldalorDocBase> GetItems()
    {
        return m_ElementList;
    }

    /// <summary>
    /// Get returns null on an empty list. Set replaces the first entry, or adds the value if the
    /// list is empty.
    /// </summary>
    public override EldalorDocBase Element
    {
        get
        {
            if (GetItems().Count > 0)
            {
                return GetItems()[0];
            }
            else
            {
                    return null;                    
            }
        }
        set
        {
            if (GetItems().Count > 0)
            {
                GetItems()[0] = value;
            }
            else
            {
                GetItems().Add(value);
            }
        }
    }

    /// <summary>
    /// Valid only while the list holds a non-null first element.
    /// </summary>
    public override bool IsDataValid()
    {
        return !(Element == null);
    }

    public override void SetOpType()
    {
        m_OpType = (JSADocOpType.Remove);
    }
}
