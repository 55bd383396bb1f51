/*
 * Base operation that edits a working copy of a document element. The constructor that takes an
 * element builds a deep or shallow copy according to its EditMode, sets the executor to the
 * current project and sets the operation type; the constructor that takes only a mode builds no
 * copy. The copy steps and SetOpType are virtual and are called from the constructor, so overrides
 * run before the body of a subclass constructor.
 */
using BelviVel;

internal partial class CopyOperation : EldalorDocOp
{
    private EditMode _mode;
    private EldalorDocBase _workingElement;

    public CopyOperation(EditMode mode) : base(null)
    {
        _mode = mode;
    }

    public CopyOperation(EldalorDocBase element, EditMode mode) : base(element)
    {
        _mode = mode;
        // Runs after base(element) has set Element, which both copy methods read.
        ApplyCopyMode();
        Executor = CurrentProject;
        SetOpType();
    }

    internal virtual EldalorDocBase GetWorkingElement()
    {
        return _workingElement;
    }

    private void SetWorkingElement(EldalorDocBase element)
    {
        _workingElement = element;
    }

    protected virtual void CreateShallowWorkingCopy()
    {
        // The clone gets the original's Parent and, for a container, the original's Children
        // collection object, not copies of them.
        SetWorkingElement(Element.ShallowClone());
        GetWorkingElement().Parent = Element.Parent;
        EldalorDocContainer container = Element as EldalorDocContainer;
        if (container != null)
        {
            (GetWorkingElement() as EldalorDocContainer).Children = container.Children;
        }
    }

    protected virtual void CreateDeepWorkingCopy()
    {
        SetWorkingElement(Element.DeepClone());
        GetWorkingElement().Parent = Element.Parent;
    }

    public override bool IsDataValid()
    {
        // False for an operation made with only a mode, because no working copy exists then.
        return GetWorkingElement() != null && Element != null;
    }

    public override void SetOpType()
    {
        m_OpType = JSADocOpType.MoveBack;
    }

    internal virtual void ApplyCopyMode()
    {
        // A mode other than Deep or Shallow leaves the working copy null, so IsDataValid returns
        // false.
        switch (_mode)
        {
            case EditMode.Deep:
                CreateDeepWorkingCopy();
                break;
            case EditMode.Shallow:
                CreateShallowWorkingCopy();
                break;
        }
    }
}
