using BelviVel;

/// <summary>
/// Undo and redo history of one editing area. An operation runs through its executor's Apply,
/// which returns the inverse operation; that inverse is kept for undo, and undoing keeps the
/// inverse of the inverse for redo.
/// </summary>
internal sealed class OperationHistory
{
    /// <summary>
    /// Number of steps kept in each direction; older steps are dropped.
    /// </summary>
    internal const int HistorySize = 20;

    private OperationStack _undoStack = new OperationStack(HistorySize);
    private OperationStack _redoStack = new OperationStack(HistorySize);

    public OperationHistory()
    {
    }

    /// <summary>
    /// Runs the operation and keeps its inverse for undo. A new operation clears the redo steps.
    /// An operation without executor does nothing.
    /// </summary>
    internal void ExecuteOperation(EldalorDocOp op)
    {
        if (op == null || op.Executor == null)
        {
            return;
        }
        Push(_undoStack, op, Run(op));
        _redoStack.Clear();
    }

    internal bool CanUndo()
    {
        return _undoStack.GetCount() > 0;
    }

    internal bool CanRedo()
    {
        return _redoStack.GetCount() > 0;
    }

    /// <summary>
    /// Runs the last inverse and keeps what it returns for redo.
    /// </summary>
    internal void Undo()
    {
        EldalorDocOp op = _undoStack.Pop();
        if (op != null)
        {
            Push(_redoStack, op, Run(op));
        }
    }

    internal void Redo()
    {
        EldalorDocOp op = _redoStack.Pop();
        if (op != null)
        {
            Push(_undoStack, op, Run(op));
        }
    }

    internal void Reset()
    {
        _undoStack.Clear();
        _redoStack.Clear();
    }

    private static EldalorDocOp Run(EldalorDocOp op)
    {
        return op.Executor != null ? op.Executor.Apply(op) : null;
    }

    /// <summary>
    /// An inverse without its own executor runs on the executor of the operation it undoes.
    /// Operations without inverse cannot be undone and are not kept.
    /// </summary>
    private static void Push(OperationStack stack, EldalorDocOp op, EldalorDocOp inverse)
    {
        if (inverse == null)
        {
            return;
        }
        if (inverse.Executor == null)
        {
            inverse.Executor = op.Executor;
        }
        stack.Push(inverse);
    }

    // The editing areas call the same steps under these names.
    internal void AddOperation(EldalorDocOp op) { ExecuteOperation(op); }
    internal void Execute(EldalorDocOp op) { ExecuteOperation(op); }
    internal void ExecuteInvoker(EldalorDocOp op) { ExecuteOperation(op); }
    internal void SaveExecutor(EldalorDocOp op) { ExecuteOperation(op); }
    internal void SaveFromWorkingCopy(EldalorDocOp op) { ExecuteOperation(op); }
    internal void UpdateBuilding(EldalorDocOp op) { ExecuteOperation(op); }
    internal void Save(EldalorDocOp op) { ExecuteOperation(op); }
    internal bool IsUndoAvailable() { return CanUndo(); }
    internal bool IsRedoAvailable() { return CanRedo(); }
}
