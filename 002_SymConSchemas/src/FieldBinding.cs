using System.Windows.Forms;

internal sealed class ConfigurationEntry : GroupNode
{
	public ConfigurationEntry(string name, string groupName, string groupType, string groupDefault)
		: base(name, groupName, groupType, groupDefault)
	{
	}
}

internal sealed class FieldBinding : NamedItem, INamedItem
{
	private string sourceName2;
	private string targetName;
	private CategoryGroup source;
	private ElementReference target;
	private bool isRequired;
	private bool isReadOnly;
	private bool isHidden;
	private string caption;
	private string description;

	public FieldBinding(string name, CategoryGroup source, ElementReference target, string caption, string description)
		: base(name)
	{
		// Both names are copied once here, so renaming the source or target later does not change
		// GetSourceName2 or GetTargetName. A null source or target throws NullReferenceException
		// at this point.
		this.SetSourceName2(source.Name);
		this.SetTargetName(target.Name);
		this.SetSource(source);
		this.SetTarget(target);
		// All three flags start false. Only internal code can raise them afterwards.
		this.SetIsRequired(false);
		this.SetIsReadOnly(false);
		this.SetIsHidden(false);
		this.SetCaption(caption);
		this.SetDescription(description);
	}
	public string GetSourceName2()
	{
		return this.sourceName2;
	}
	private void SetSourceName2(string sourceName2)
	{
		this.sourceName2 = sourceName2;
	}
	public string GetTargetName()
	{
		return this.targetName;
	}
	private void SetTargetName(string targetName)
	{
		this.targetName = targetName;
	}
	public CategoryGroup GetSource()
	{
		return this.source;
	}
	private void SetSource(CategoryGroup source)
	{
		this.source = source;
	}
	public ElementReference GetTarget()
	{
		return this.target;
	}
	private void SetTarget(ElementReference target)
	{
		this.target = target;
	}
	public bool IsActive()
	{
		// Returns the flag set by SetIsRequired. Callers pairing IsActive with a setter must use
		// SetIsRequired.
		return this.isRequired;
	}
	internal void SetIsRequired(bool isRequired)
	{
		this.isRequired = isRequired;
	}
	public bool IsVisible()
	{
		// Returns the flag set by SetIsReadOnly.
		return this.isReadOnly;
	}
	internal void SetIsReadOnly(bool isReadOnly)
	{
		this.isReadOnly = isReadOnly;
	}
	public bool IsLocked()
	{
		// Returns the flag set by SetIsHidden.
		return this.isHidden;
	}
	internal void SetIsHidden(bool isHidden)
	{
		this.isHidden = isHidden;
	}
	public string GetSourceName()
	{
		// Returns the caption passed to the constructor or SetCaption, not the source's name. That
		// name comes from GetSourceName2.
		return this.caption;
	}
	internal void SetCaption(string caption)
	{
		this.caption = caption;
	}
	public string GetDescription()
	{
		return this.description;
	}
	private void SetDescription(string description)
	{
		this.description = description;
	}
}

internal sealed class RangeDescriptor : NamedItem, INamedItem
{
	private static readonly int Unset = -1;
	private int position;
	private int offset;
	private int length;
	private bool isRequired;
	private bool isReadOnly;
	private bool isHidden;
	private string caption;
	private string description;

	public RangeDescriptor(string name, int position, int offset, int length, string caption, string description)
		: base(name)
	{
		// Position, offset and length are stored as given, with no range or sign check. Negative
		// values pass through unchanged.
		this.SetPosition(position);
		this.SetOffset(offset);
		this.SetLength(length);
		this.SetIsRequired(false);
		this.SetIsReadOnly(false);
		this.SetIsHidden(false);
		this.SetCaption(caption);
		this.SetDescription(description);
	}
	public int GetPosition()
	{
		return this.position;
	}
	private void SetPosition(int position)
	{
		this.position = position;
	}
	public int GetOffset()
	{
		return this.offset;
	}
	private void SetOffset(int offset)
	{
		this.offset = offset;
	}
	public int GetLength()
	{
		return this.length;
	}
	private void SetLength(int length)
	{
		this.length = length;
	}
	public bool IsActive()
	{
		// Reads the value written by SetIsRequired, the same pairing FieldBinding uses.
		return this.isRequired;
	}
	internal void SetIsRequired(bool isRequired)
	{
		this.isRequired = isRequired;
	}
	public bool IsVisible()
	{
		return this.isReadOnly;
	}
	internal void SetIsReadOnly(bool isReadOnly)
	{
		this.isReadOnly = isReadOnly;
	}
	public bool IsLocked()
	{
		return this.isHidden;
	}
	internal void SetIsHidden(bool isHidden)
	{
		this.isHidden = isHidden;
	}
	public string GetSourceName()
	{
		// Yields the caption, matching FieldBinding so both types answer the same getters.
		return this.caption;
	}
	internal void SetCaption(string caption)
	{
		this.caption = caption;
	}
	public string GetDescription()
	{
		return this.description;
	}
	private void SetDescription(string description)
	{
		this.description = description;
	}
}
