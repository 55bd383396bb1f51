/*
 * Adds an inclusive number range to a group node. The provider's converter emits one entry for
 * each number from GetFirstNumber through GetLastNumber, so a first number above the last yields
 * no entries.
 */
using System;

internal sealed class RangeSymCon : GroupNode
{
    private int _firstNumber;
    private int _lastNumber;

    public RangeSymCon(String name, String groupName, String groupType,
        int firstNumber, int lastNumber, String groupDefault)
        : base(name, groupName, groupType, groupDefault)
    {
        this.SetFirstNumber(firstNumber);
        this.SetLastNumber(lastNumber);
    }

    public int GetFirstNumber()
    {
        return _firstNumber;
    }

    private void SetFirstNumber(int value)
    {
        this._firstNumber = value;
    }

    public int GetLastNumber()
    {
        return _lastNumber;
    }

    private void SetLastNumber(int value)
    {
        this._lastNumber = value;
    }

}
