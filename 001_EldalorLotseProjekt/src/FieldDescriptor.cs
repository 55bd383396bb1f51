/*
 * A holder for the descriptive texts of a field, namely code, label, description, unit and remark,
 * together with a FieldKind that defaults to Standard. DescribeControl builds one from a document
 * control: the control accepts a ControlExportVisitor, which builds the row that GetCurrentRow
 * then returns.
 */
using BelviVel;

internal sealed partial class FieldDescriptor
{
    private string _code;
    private string _label;
    private string _description;
    private string _unit;
    private string _remark;
    private FieldKind _kind;

    public FieldDescriptor() : this(FieldKind.Standard)
    {
    }

    public FieldDescriptor(FieldKind kind)
    {
        SetKind(kind);
    }

    internal string GetCode()
    {
        return _code;
    }

    internal void SetCode(string code)
    {
        _code = code;
    }

    internal string GetLabel()
    {
        return _label;
    }

    internal void SetLabel(string label)
    {
        _label = label;
    }

    internal string GetDescription()
    {
        return _description;
    }

    internal void SetDescription(string description)
    {
        _description = description;
    }

    internal string GetUnit()
    {
        return _unit;
    }

    internal void SetUnit(string unit)
    {
        _unit = unit;
    }

    internal string GetRemark()
    {
        return _remark;
    }

    internal void SetRemark(string remark)
    {
        _remark = remark;
    }

    internal FieldKind GetKind()
    {
        return _kind;
    }

    internal void SetKind(FieldKind kind)
    {
        _kind = kind;
    }

    internal static FieldDescriptor DescribeControl(EldalorDocControl control)
    {
        if (control == null)
        {
            // A null control returns null without running the visitor.
            return null;
        }
        ControlExportVisitor visitor = new ControlExportVisitor();
        // MyVoid is only the visitor's type argument; the result comes from the visitor's state
        // afterwards.
        control.Accept<MyVoid>(visitor);
        return visitor.GetCurrentRow();
    }
}
