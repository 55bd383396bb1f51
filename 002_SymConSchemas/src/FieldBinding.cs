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
	private string sourceElementName;
	private string targetName;
	private CategoryGroup source;
	private ElementReference target;
	private bool active;
	private bool visible;
	private bool locked;
	private string caption;
	private string description;

	public FieldBinding(string name, CategoryGroup source, ElementReference target, string caption, string description)
		: base(name)
	{
		// Both names are copied once here, so renaming the source or target later does not change
		// GetSourceElementName or GetTargetName. A null source or target throws NullReferenceException
		// at this point.
		this.SetSourceElementName(source.Name);
		this.SetTargetName(target.Name);
		this.SetSource(source);
		this.SetTarget(target);
		// All three flags start false. Only internal code can raise them afterwards.
		this.SetActive(false);
		this.SetVisible(false);
		this.SetLocked(false);
		this.SetCaption(caption);
		this.SetDescription(description);
	}
	public string GetSourceElementName()
	{
		return this.sourceElementName;
	}
	private void SetSourceElementName(string sourceElementName)
	{
		this.sourceElementName = sourceElementName;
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
		// Returns the flag set by SetActive. Callers pairing IsActive with a setter must use
		// SetActive.
		return this.active;
	}
	internal void SetActive(bool active)
	{
		this.active = active;
	}
	public bool IsVisible()
	{
		// Returns the flag set by SetVisible.
		return this.visible;
	}
	internal void SetVisible(bool visible)
	{
		this.visible = visible;
	}
	public bool IsLocked()
	{
		// Returns the flag set by SetLocked.
		return this.locked;
	}
	internal void SetLocked(bool locked)
	{
		this.locked = locked;
	}
	public string GetSourceName()
	{
		// Returns the caption passed to the constructor or SetCaption, not the source's name. That
		// name comes from GetSourceElementName.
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
	private bool active;
	private bool visible;
	private bool locked;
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
		this.SetActive(false);
		this.SetVisible(false);
		this.SetLocked(false);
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
		// Reads the value written by SetActive, the same pairing FieldBinding uses.
		return this.active;
	}
	internal void SetActive(bool active)
	{
		this.active = active;
	}
	public bool IsVisible()
	{
		return this.visible;
	}
	internal void SetVisible(bool visible)
	{
		this.visible = visible;
	}
	public bool IsLocked()
	{
		return this.locked;
	}
	internal void SetLocked(bool locked)
	{
		this.locked = locked;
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
