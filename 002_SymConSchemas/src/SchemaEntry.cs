/*
 * A named schema entry that implements INamedItem, with a list of child items, state flags, a
 * source name and a description.
 */
using System.Collections.Generic;
using System.Web;

using log4net;

internal sealed class SchemaEntry : NamedItem, INamedItem {
    private IList<ChildItem> childItems;
    private bool active;
    private bool visible;
    private bool locked;
    private string sourceName;
    private string description;

    /// <summary>
    /// A new entry starts inactive, hidden and unlocked, with its source name equal to its own name
    /// and an empty child list.
    /// </summary>
    public SchemaEntry(string name) : base(name) {
        this.SetChildItems(new List<ChildItem>());
        this.SetActive(false);
        this.SetVisible(false);
        this.SetLocked(false);
        this.SetSourceName(name);
        this.SetDescription(string.Empty);
    }

    /// <summary>
    /// Returns the live list, so callers add child items to it directly.
    /// </summary>
    public IList<ChildItem> GetChildItems() => this.childItems;

    private void SetChildItems(IList<ChildItem> value) {
        this.childItems = value;
    }

    public bool IsActive() => this.active;

    /// <summary>
    /// The flag setters are internal, so code in the same assembly can change them after
    /// construction.
    /// </summary>
    internal void SetActive(bool value) {
        this.active = value;
    }

    public bool IsVisible() => this.visible;

    internal void SetVisible(bool value) {
        this.visible = value;
    }

    public bool IsLocked() => this.locked;

    internal void SetLocked(bool value) {
        this.locked = value;
    }

    public string GetSourceName() => this.sourceName;

    internal void SetSourceName(string value) {
        this.sourceName = value;
    }

    public string GetDescription() => this.description;

    /// <summary>
    /// In the code shown, only the constructor calls this, and always with an empty string.
    /// </summary>
    private void SetDescription(string value) {
        this.description = value;
    }
}
