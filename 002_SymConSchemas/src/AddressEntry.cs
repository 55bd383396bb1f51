using System;

/// <summary>
/// A fixed address made of main group, middle group and function number. All flags start false and
/// are changed only through the internal setters.
/// </summary>
internal sealed class AddressEntry : NamedItem, INamedItem
{

    private int _mainGroup;
    private int _middleGroup;
    private int _functionNumber;
    private bool _selectable;
    private bool _required;
    private bool _hidden;
    private String _note;
    private String _tag;

    public AddressEntry(String id, int mainGroup, int middleGroup, int functionNumber,
        String note, String tag)
        : base(id)
    {
        this.SetMainGroup(mainGroup);
        this.SetMiddleGroup(middleGroup);
        this.SetFunctionNumber(functionNumber);
        this.SetSelectable(false);
        this.SetRequired(false);
        this.SetHidden(false);
        this.SetNote(note);
        this.SetTag(tag);
    }

    public int GetMainGroup()
    {
        return _mainGroup;
    }

    private void SetMainGroup(int value)
    {
        this._mainGroup = value;
    }

    public int GetMiddleGroup()
    {
        return _middleGroup;
    }

    private void SetMiddleGroup(int value)
    {
        this._middleGroup = value;
    }

    public int GetFunctionNumber()
    {
        return _functionNumber;
    }

    private void SetFunctionNumber(int value)
    {
        this._functionNumber = value;
    }

    public bool IsActive()
    {
        return _selectable;
    }

    internal void SetSelectable(bool value)
    {
        this._selectable = value;
    }

    /// <summary>
    /// Reports the value stored by SetRequired.
    /// </summary>
    public bool IsVisible()
    {
        return _required;
    }

    internal void SetRequired(bool value)
    {
        this._required = value;
    }

    /// <summary>
    /// Reports the value stored by SetHidden.
    /// </summary>
    public bool IsLocked()
    {
        return _hidden;
    }

    internal void SetHidden(bool value)
    {
        this._hidden = value;
    }

    public String GetSourceName()
    {
        return _note;
    }

    internal void SetNote(String value)
    {
        this._note = value;
    }

    public String GetTag()
    {
        return _tag;
    }

    private void SetTag(String value)
    {
        this._tag = value;
    }
}
