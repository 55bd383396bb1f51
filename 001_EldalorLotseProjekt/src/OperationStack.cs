using System.Collections.Generic;

/// <summary>
/// Undo stack with a fixed capacity. Once full, each push drops the oldest entry.
/// </summary>
internal sealed class OperationStack
{
    int m_capacity = 0;

    // last in (back) first out (front)
    LinkedList<BelviVel.EldalorDocOp> m_history = new LinkedList<BelviVel.EldalorDocOp>();
    /// <param name="size">maximum stack size</param>
    public OperationStack(int size)
    {
        SetCapacity(size);
    }

    internal int GetCapacity()
    {
        return m_capacity;
    }
    private void SetCapacity(int size)
    {
        m_capacity = size;
    }

    /// <summary>
    /// current size of the stack
    /// </summary>
    public int GetCount()
    {
        return m_history.Count;
    }

    /// <summary>
    /// The oldest entry is removed from the front before the new one is appended at the back, so
    /// the count never goes above the capacity; a stack without capacity keeps nothing.
    /// </summary>
    internal void Push(BelviVel.EldalorDocOp op)
    {
        if (GetCount() + 1 > GetCapacity())
        {
            if (GetCount() == 0)
            {
                return;
            }
            m_history.RemoveFirst();
        }

        m_history.AddLast(op);
    }

    /// <summary>
    /// Returns null on an empty stack and does not throw.
    /// </summary>
    internal BelviVel.EldalorDocOp Peek()
    {
        if (GetCount() <= 0)
        {
            return null;
        }
        return m_history.Last.Value;
    }

    /// <summary>
    /// Removes the entry only when one exists. An empty stack returns null.
    /// </summary>
    internal BelviVel.EldalorDocOp Pop()
    {
        BelviVel.EldalorDocOp op = Peek();

        if (op != null)
        {
            m_history.RemoveLast();
        }
        return op;
    }

    internal void Clear()
    {
        m_history.Clear();
    }
}
