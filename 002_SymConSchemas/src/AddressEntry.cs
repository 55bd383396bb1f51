/*
 * Holds one addressed entry: three address numbers, three flags and two texts. Only the flags and
 * the caption can change after construction, through the internal setters; the rest is fixed in
 * the constructor. The provider in this document reads the three numbers to build an address
 * string, using the function number as the room-number part. It copies the flags and the
 * GetSourceName value into each MatchingConf it builds from this entry.
 */
using System;

internal sealed class AddressEntry : NamedItem, INamedItem
{

    private int _mainGroup;
    private int _middleGroup;
    private int _functionNumber;
    private bool _active;
    private bool _visible;
    private bool _locked;
    private String _caption;
    private String _description;

    public AddressEntry(String id, int mainGroup, int middleGroup, int functionNumber,
        String caption, String description)
        : base(id)
    {
        this.SetMainGroup(mainGroup);
        this.SetMiddleGroup(middleGroup);
        this.SetFunctionNumber(functionNumber);
        // A new entry always starts inactive, hidden and unlocked; only the internal setters
        // change that afterwards.
        this.SetActive(false);
        this.SetVisible(false);
        this.SetLocked(false);
        this.SetCaption(caption);
        this.SetDescription(description);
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
        return _active;
    }

    internal void SetActive(bool value)
    {
        this._active = value;
    }

    /// <summary>
    /// Reports the value stored by SetVisible.
    /// </summary>
    public bool IsVisible()
    {
        return _visible;
    }

    internal void SetVisible(bool value)
    {
        this._visible = value;
    }

    /// <summary>
    /// Reports the value stored by SetLocked.
    /// </summary>
    public bool IsLocked()
    {
        return _locked;
    }

    internal void SetLocked(bool value)
    {
        this._locked = value;
    }

    /// <summary>
    /// Returns the caption passed to the constructor or to SetCaption; no separate source name is
    /// stored.
    /// </summary>
    public String GetSourceName()
    {
        return _caption;
    }

    internal void SetCaption(String value)
    {
        this._caption = value;
    }

    public String GetDescription()
    {
        return _description;
    }

    private void SetDescription(String value)
    {
        this._description = value;
    }
}
