/*
 * Describes one main group: its number, a localized name, a code and a map of middle-group
 * references keyed by string. The provider finds a group by comparing its number, then scans this
 * map for a reference whose position matches the middle-group number.
 */
using System;
using System.Collections.Generic;

internal sealed class CategoryGroup : NamedItem
{

    private int _mainGroupNumber;
    private String _localizedName;
    private String _code;

    private IDictionary<string, ElementReference> _middleGroups;

    public CategoryGroup(String id, String localizedName, String code, int mainGroupNumber)
        : base(id)
    {
        this.SetLocalizedName(localizedName);
        this.SetCode(code);
        // The map starts empty; GetMiddleGroups returns this same object, so other code fills it
        // in place.
        this.SetMiddleGroups(new Dictionary<string, ElementReference>());
        this.SetMainGroupNumber(mainGroupNumber);
    }

    public int GetMainGroupNumber()
    {
        return _mainGroupNumber;
    }

    private void SetMainGroupNumber(int value)
    {
        this._mainGroupNumber = value;
    }

    public String GetLocalizedName()
    {
        return _localizedName;
    }

    private void SetLocalizedName(String value)
    {
        this._localizedName = value;
    }

    public String GetCode()
    {
        return _code;
    }

    private void SetCode(String value)
    {
        this._code = value;
    }

    public IDictionary<string, ElementReference> GetMiddleGroups()
    {
        return _middleGroups;
    }

    private void SetMiddleGroups(IDictionary<string, ElementReference> value)
    {
        this._middleGroups = value;
    }
}
