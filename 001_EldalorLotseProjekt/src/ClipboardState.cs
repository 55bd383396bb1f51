/*
 * Holds a single clipboard entry: a DeepClone of the copied element together with the operation
 * kind that put it there. CanPaste lets the target decide whether the stored element fits.
 * CreateCopy gives each paste its own clone with a fresh GUID.
 */
using System;
using BelviVel;

internal sealed partial class ClipboardState
{
    private EldalorDocBase _content;
    private OperationKind _kind;

    public ClipboardState()
    {
    }

    internal OperationKind GetClipboardMode()
    {
        return _kind;
    }

    internal void CopyToClipboard(EldalorDocBase element, OperationKind kind)
    {
        _content = element.DeepClone();
        _kind = kind;
        // Runtime channel connections are cleared on the stored clone only for a Copy; with any
        // other kind they are kept.
        if (kind == OperationKind.Copy)
        {
            EldalorDocControl control = _content as EldalorDocControl;
            if (control != null)
            {
                control.ClearRuntimeChannelConnections();
            }
        }
    }

    internal bool CanPaste(EldalorDocBase target)
    {
        if (_content == null || target == null)
        {
            return false;
        }
        return target.CanPaste(_content);
    }

    internal EldalorDocBase CreateCopy()
    {
        EldalorDocBase clone = _content.DeepClone();
        // A new GUID on every paste keeps repeated pastes distinct. This needs content to be
        // present, which CanPaste checks.
        clone.GUID = Guid.NewGuid();
        return clone;
    }

    internal void ClearClipboard()
    {
        // Only the content is cleared; the stored kind keeps its last value.
        _content = null;
    }
}
