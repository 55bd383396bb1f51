/*
 * A deep-copy operation whose validity also requires the current project, the executor and valid
 * short names for every child of the working copy when that copy is a container.
 */
using BelviVel;

internal sealed class ValidatedOperation : CopyOperation
{
    public ValidatedOperation(EldalorDocBase element) : base(element, EditMode.Deep)
    {
    }

    public override bool IsDataValid()
    {
        // The null checks come first, and && stops at the first false value, so the children are
        // only examined once project and executor are present.
        return CurrentProject != null && Executor != null && AreChildNamesValid() && base.IsDataValid();
    }

    private bool AreChildNamesValid()
    {
        bool valid = true;
        EldalorDocContainer container = GetWorkingElement() as EldalorDocContainer;
        if (container != null)
        {
            // Every child is cast to EldalorDocFunction; a child of any other type throws.
            foreach (EldalorDocFunction function in container.Children)
            {
                // Because && short-circuits, names after the first invalid one are not checked.
                valid = valid && NameValidator.IsValidShortName(function.Name);
            }
        }
        return valid;
    }

    public override void SetOpType()
    {
        m_OpType = JSADocOpType.PageConfUpdateFunctions;
    }
}
