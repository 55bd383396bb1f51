/*
 * Fills one FieldDescriptor for each visited control. Each Visit replaces the shared current row,
 * lets _Visit write the code and description, and then sets the fields that depend on the control
 * type. Callers must read GetCurrentRow after a Visit and before the next one, because every Visit
 * drops the previous row. Colour, tunable-white and knob controls get a composite row with no
 * label or unit.
 */
using BelviVel;

/// <summary>
/// Besucher, der für ein Steuerelement die Felder einer Exportzeile ermittelt.
/// </summary>
internal sealed class ControlExportVisitor : EldalorDocDefaultVisitor
{
    /// <summary>
    /// Die aktuell erzeugte Exportzeile.
    /// </summary>
    private FieldDescriptor currentRow;

    /// <summary>
    /// Returns null until the first Visit, and afterwards the row from the most recent Visit.
    /// </summary>
    public FieldDescriptor GetCurrentRow()
    {
        return currentRow;
    }

    public void SetCurrentRow(FieldDescriptor row)
    {
        currentRow = row;
    }

    /// <summary>
    /// Value controls clear remark and label and take ValueColor as their unit. The blind, dimmer,
    /// offset, read-only and slat Visit methods below follow the same pattern.
    /// </summary>
    public override MyVoid Visit(EldalorDocBasicRefValue control)
    {
        SetCurrentRow(new FieldDescriptor());
        _Visit(control);
        GetCurrentRow().SetRemark("");
        GetCurrentRow().SetLabel("");
        GetCurrentRow().SetUnit(control.ValueColor);
        return MyVoid.Void;
    }

    public override MyVoid Visit(EldalorDocBlindControl control)
    {
        SetCurrentRow(new FieldDescriptor());
        _Visit(control);
        GetCurrentRow().SetRemark("");
        GetCurrentRow().SetLabel("");
        GetCurrentRow().SetUnit(control.ValueColor);
        return MyVoid.Void;
    }

    public override MyVoid Visit(EldalorDocDimmer control)
    {
        SetCurrentRow(new FieldDescriptor());
        _Visit(control);
        GetCurrentRow().SetRemark("");
        GetCurrentRow().SetLabel("");
        GetCurrentRow().SetUnit(control.ValueColor);
        return MyVoid.Void;
    }

    public override MyVoid Visit(EldalorDocBasicRefValueOffset control)
    {
        SetCurrentRow(new FieldDescriptor());
        _Visit(control);
        GetCurrentRow().SetRemark("");
        GetCurrentRow().SetLabel("");
        GetCurrentRow().SetUnit(control.ValueColor);
        return MyVoid.Void;
    }

    /// <summary>
    /// Unlike the value controls, the mode control takes ColorZero rather than ValueColor as its
    /// unit.
    /// </summary>
    public override MyVoid Visit(EldalorDocControlMode control)
    {
        SetCurrentRow(new FieldDescriptor());
        _Visit(control);
        GetCurrentRow().SetRemark("");
        GetCurrentRow().SetLabel("");
        GetCurrentRow().SetUnit(control.ColorZero);
        return MyVoid.Void;
    }

    public override MyVoid Visit(EldalorDocMultiReadOnly control)
    {
        SetCurrentRow(new FieldDescriptor());
        _Visit(control);
        GetCurrentRow().SetRemark("");
        GetCurrentRow().SetLabel("");
        GetCurrentRow().SetUnit(control.ValueColor);
        return MyVoid.Void;
    }

    public override MyVoid Visit(EldalorDocSlatBlind control)
    {
        SetCurrentRow(new FieldDescriptor());
        _Visit(control);
        GetCurrentRow().SetRemark("");
        GetCurrentRow().SetLabel("");
        GetCurrentRow().SetUnit(control.ValueColor);
        return MyVoid.Void;
    }

    /// <summary>
    /// Two-state controls take LabelOne as label and ColorOne as unit instead of clearing the
    /// label.
    /// </summary>
    public override MyVoid Visit(EldalorDocSwitch control)
    {
        SetCurrentRow(new FieldDescriptor());
        _Visit(control);
        GetCurrentRow().SetLabel(control.LabelOne);
        GetCurrentRow().SetUnit(control.ColorOne);
        GetCurrentRow().SetRemark("");
        return MyVoid.Void;
    }

    public override MyVoid Visit(EldalorDocBinaryDisplay control)
    {
        SetCurrentRow(new FieldDescriptor());
        _Visit(control);
        GetCurrentRow().SetLabel(control.LabelOne);
        GetCurrentRow().SetUnit(control.ColorOne);
        GetCurrentRow().SetRemark("");
        return MyVoid.Void;
    }

    public override MyVoid Visit(EldalorDocTimeSwitch control)
    {
        SetCurrentRow(new FieldDescriptor());
        _Visit(control);
        GetCurrentRow().SetLabel(control.LabelOne);
        GetCurrentRow().SetUnit(control.ColorOne);
        // Writes control.Name as the code again, the same value _Visit already set.
        GetCurrentRow().SetCode(control.Name);
        GetCurrentRow().SetRemark("");
        return MyVoid.Void;
    }

    public override MyVoid Visit(EldalorDocCsChart control)
    {
        SetCurrentRow(new FieldDescriptor());
        // Setting the label before _Visit is fine, because _Visit only writes code and
        // description, so the ":" label survives.
        GetCurrentRow().SetLabel(":");
        _Visit(control);
        GetCurrentRow().SetRemark("");
        return MyVoid.Void;
    }

    public override MyVoid Visit(EldalorDocColourControl control)
    {
        // Composite rows get no label or unit here; only code, description and an empty remark are
        // set.
        SetCurrentRow(new FieldDescriptor(FieldDescriptor.FieldKind.Composite));
        _Visit(control);
        GetCurrentRow().SetRemark("");
        return MyVoid.Void;
    }

    public override MyVoid Visit(EldalorDocTunableWhiteControl control)
    {
        SetCurrentRow(new FieldDescriptor(FieldDescriptor.FieldKind.Composite));
        _Visit(control);
        GetCurrentRow().SetRemark("");
        return MyVoid.Void;
    }

    public override MyVoid Visit(EldalorDocDimmerKnob control)
    {
        SetCurrentRow(new FieldDescriptor(FieldDescriptor.FieldKind.Composite));
        _Visit(control);
        GetCurrentRow().SetRemark("");
        return MyVoid.Void;
    }

    public override MyVoid Visit(EldalorDocAnalogKnob control)
    {
        SetCurrentRow(new FieldDescriptor(FieldDescriptor.FieldKind.Composite));
        _Visit(control);
        GetCurrentRow().SetRemark("");
        return MyVoid.Void;
    }

    public override MyVoid Visit(EldalorDocStoreScene control)
    {
        SetCurrentRow(new FieldDescriptor());
        GetCurrentRow().SetLabel(":");
        _Visit(control);
        GetCurrentRow().SetRemark("");
        return MyVoid.Void;
    }

    /// <summary>
    /// Shared step for every Visit method. It writes into currentRow, so it must run only after a
    /// Visit has created a row; otherwise it throws on null.
    /// </summary>
    public override MyVoid _Visit(EldalorDocControl control)
    {
        GetCurrentRow().SetCode(control.Name);
        GetCurrentRow().SetDescription(control.TextColor);
        return MyVoid.Void;
    }
}
