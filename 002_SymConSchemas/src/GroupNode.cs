/*
 * Holds the nodes the schema loader builds for complex types. GroupNode stores a name, a group
 * name, a group type, a default string and a child list that the loader appends to. IntervalGroup
 * adds two integer bounds to that. ChildItem carries three flags, a child name and a value for
 * each child of an interval entry. Values are set in the constructors through setters, and only
 * ChildItem exposes internal setters, which ReadIntervalChild uses to set its three flags.
 */
using System.Collections.Generic;

/// <summary>
/// Gruppe eines komplexen Typs mit ihren Kindelementen
/// </summary>
internal class GroupNode : NamedItem
{
    private string m_groupName;
    private string m_groupType;
    private string m_groupDefault;
    private IList<INamedItem> m_children;

    /// <summary>
    /// Judging by ReadInterval's call through IntervalGroup, groupName receives the translated
    /// caption and groupType receives the raw translation key.
    /// </summary>
    public GroupNode(string name, string groupName, string groupType, string groupDefault) : base(name)
    {
        this.setChildren(new List<INamedItem>());
        this.setGroupName(groupName);
        this.setGroupType(groupType);
        this.setGroupDefault(groupDefault);
        // When the element has no default attribute, GetDefaultAttribute returns null, because
        // TryGetValue overwrites its empty start value. This step turns that null into an empty
        // string, so GetGroupDefault does not return null.
        if (this.GetGroupDefault() == null)
        {
            this.setGroupDefault(string.Empty);
        }
    }

    public string GetGroupName()
    {
        return this.m_groupName;
    }

    private void setGroupName(string value)
    {
        this.m_groupName = value;
    }

    public string GetGroupType()
    {
        return this.m_groupType;
    }

    private void setGroupType(string value)
    {
        this.m_groupType = value;
    }

    public string GetGroupDefault()
    {
        return this.m_groupDefault;
    }

    private void setGroupDefault(string value)
    {
        this.m_groupDefault = value;
    }

    /// <summary>
    /// Returns the stored list itself, not a copy, and the loader's Read* methods add children by
    /// calling Add on it.
    /// </summary>
    public IList<INamedItem> GetChildren()
    {
        return this.m_children;
    }

    private void setChildren(IList<INamedItem> value)
    {
        this.m_children = value;
    }
}

/// <summary>
/// Kindelement eines Intervall-Eintrags
/// </summary>
internal sealed class ChildItem : NamedItem, INamedItem
{
    private bool m_isNillable;
    private bool m_isOptional;
    private bool m_isUnique;
    private string m_childName;
    private string m_childValue;

    public ChildItem(string name) : base(name)
    {
        this.SetIsNillable(false);
        this.SetIsOptional(false);
        this.SetIsUnique(false);
        // The child name starts out equal to the node name. ReadIntervalChild passes a lower-cased
        // name, so both are lower case for children it creates.
        this.SetChildName(name);
        this.setChildValue(string.Empty);
    }

    /// <summary>
    /// IsActive, IsVisible and IsLocked return the nillable, optional and unique flags, in that
    /// order. All three start as false and are set from the document's attributes by
    /// ReadIntervalChild.
    /// </summary>
    public bool IsActive()
    {
        return this.m_isNillable;
    }

    internal void SetIsNillable(bool value)
    {
        this.m_isNillable = value;
    }

    public bool IsVisible()
    {
        return this.m_isOptional;
    }

    internal void SetIsOptional(bool value)
    {
        this.m_isOptional = value;
    }

    public bool IsLocked()
    {
        return this.m_isUnique;
    }

    internal void SetIsUnique(bool value)
    {
        this.m_isUnique = value;
    }

    public string GetSourceName()
    {
        return this.m_childName;
    }

    internal void SetChildName(string value)
    {
        this.m_childName = value;
    }

    public string GetChildValue()
    {
        return this.m_childValue;
    }

    private void setChildValue(string value)
    {
        this.m_childValue = value;
    }
}

/// <summary>
/// Gruppe mit unterer und oberer Intervallgrenze
/// </summary>
internal sealed class IntervalGroup : GroupNode
{
    private int m_lowerBound;
    private int m_upperBound;

    /// <summary>
    /// Both bounds are stored exactly as given, with no check that lowerBound is at most
    /// upperBound.
    /// </summary>
    public IntervalGroup(string name, string groupName, string groupType, int lowerBound, int upperBound, string groupDefault)
        : base(name, groupName, groupType, groupDefault)
    {
        this.setLowerBound(lowerBound);
        this.setUpperBound(upperBound);
    }

    public int GetLowerBound()
    {
        return this.m_lowerBound;
    }

    private void setLowerBound(int value)
    {
        this.m_lowerBound = value;
    }

    public int GetUpperBound()
    {
        return this.m_upperBound;
    }

    private void setUpperBound(int value)
    {
        this.m_upperBound = value;
    }
}
