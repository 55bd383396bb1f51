/*
 * A named schema category with a label and a description, holding group nodes and nested
 * subcategories in dictionaries keyed by string, which together form a tree.
 */
using System.Collections.Generic;
using System.Web;


internal sealed class SchemaCategory : NamedItem {
    private string label;

    private string description;

    private IDictionary<string, GroupNode> entries;

    private IDictionary<string, SchemaCategory> subCategories;

    /// <summary>
    /// Both dictionaries start empty, and their setters are private.
    /// </summary>
    public SchemaCategory(string name, string label, string description) : base(name) {
        this.SetLabel(label);
        this.SetDescription(description);
        this.SetEntries(new Dictionary<string, GroupNode>());
        this.SetSubCategories(new Dictionary<string, SchemaCategory>());
    }

    public string GetLabel() => this.label;

    private void SetLabel(string value) {
        this.label = value;
    }

    public string GetDescription() => this.description;

    private void SetDescription(string value) {
        this.description = value;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so callers fill the category's entries through it.
    /// </summary>
    public IDictionary<string, GroupNode> GetEntries() => this.entries;

    private void SetEntries(IDictionary<string, GroupNode> value) {
        this.entries = value;
    }

    /// <summary>
    /// Subcategories are filled the same way through the returned dictionary.
    /// </summary>
    public IDictionary<string, SchemaCategory> GetSubCategories() => this.subCategories;

    private void SetSubCategories(IDictionary<string, SchemaCategory> value) {
        this.subCategories = value;
    }
}
