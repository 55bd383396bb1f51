/*
 * Maps states and commands of WebForms buttons to CSS classes, all taken from StringTable. The
 * link helpers assign one class for each case. SetLinkStyleByState and SetLinkStyleByFlag ignore a
 * null button, while the other link helpers need one. ApplyButtonState builds a button's class in
 * a fixed order: a base class, an optional highlight part, a fixed part and then a command part.
 * Disabled commands get their part through DisabledClass and are switched off with Enabled =
 * false. ApplyButtonKind is the same call without the highlight.
 */
using System.Web.UI.WebControls;

internal sealed partial class ButtonStyles
{
    public ButtonStyles()
    {
    }

    internal static void SetLinkStylePrimary(LinkButton button)
    {
        button.CssClass = StringTable.Get(-731826751);
    }

    internal static void SetLinkStyleSecondary(LinkButton button)
    {
        button.CssClass = StringTable.Get(-731826704);
    }

    internal static void SetLinkStyleByState(LinkButton button, bool active)
    {
        if (button != null)
        {
            // The inactive class is the one ResetLinkStyle assigns, so ResetLinkStyle(b) matches
            // SetLinkStyleByState(b, false), except that it does not accept a null button.
            button.CssClass = active ? StringTable.Get(-731826767) : StringTable.Get(-731826791);
        }
    }

    internal static void SetLinkStyleByFlag(LinkButton button, bool flag)
    {
        if (button != null)
        {
            button.CssClass = flag ? StringTable.Get(-731826921) : StringTable.Get(-731826819);
        }
    }

    internal static void ResetLinkStyle(LinkButton button)
    {
        button.CssClass = StringTable.Get(-731826791);
    }

    internal static void SetLinkStyleByChoice(LinkButton button, bool choice)
    {
        button.CssClass = choice ? StringTable.Get(-731826960) : StringTable.Get(-731826980);
    }

    internal static void ApplyButtonState(Button button, ButtonCommand command, bool highlighted)
    {
        // Parts are appended without separators here, so the resulting class string is exactly the
        // concatenation of the table entries in this order.
        string cssClass = StringTable.Get(-731827123);
        cssClass += highlighted ? StringTable.Get(-731827107) : string.Empty;
        // Starts true; only the disabled cases and the default branch below can change it.
        bool enabled = true;
        cssClass += StringTable.Get(-731827100);

        switch (command)
        {
            case ButtonCommand.Add:
                cssClass += StringTable.Get(-731827076);
                break;
            case ButtonCommand.AddDisabled:
                // Each disabled variant keeps its own class but passes it through DisabledClass,
                // which puts the disabled marker in front of it.
                cssClass += DisabledClass(StringTable.Get(-731827173));
                enabled = false;
                break;
            case ButtonCommand.Save:
                cssClass += StringTable.Get(-731827142);
                break;
            case ButtonCommand.Cancel:
                cssClass += StringTable.Get(-731825212);
                break;
            case ButtonCommand.Edit:
                cssClass += StringTable.Get(-731825178);
                break;
            case ButtonCommand.EditDisabled:
                cssClass += DisabledClass(StringTable.Get(-731825267));
                enabled = false;
                break;
            case ButtonCommand.Delete:
                cssClass += StringTable.Get(-731825245);
                break;
            case ButtonCommand.DeleteDisabled:
                cssClass += DisabledClass(StringTable.Get(-731825333));
                enabled = false;
                break;
            case ButtonCommand.Copy:
                cssClass += StringTable.Get(-731825302);
                break;
            case ButtonCommand.CopyDisabled:
                cssClass += DisabledClass(StringTable.Get(-731825294));
                enabled = false;
                break;
            case ButtonCommand.Cut:
                cssClass += StringTable.Get(-731825391);
                break;
            case ButtonCommand.CutDisabled:
                cssClass += DisabledClass(StringTable.Get(-731825345));
                enabled = false;
                break;
            case ButtonCommand.Paste:
                cssClass += StringTable.Get(-731825444);
                break;
            case ButtonCommand.PasteDisabled:
                cssClass += DisabledClass(StringTable.Get(-731825414));
                enabled = false;
                break;
            case ButtonCommand.MoveUp:
                cssClass += StringTable.Get(-731825505);
                break;
            case ButtonCommand.MoveUpDisabled:
                cssClass += DisabledClass(StringTable.Get(-731825480));
                enabled = false;
                break;
            // Back has no disabled case of its own, so a disabled Back could only reach the
            // default branch.
            case ButtonCommand.Back:
                cssClass += StringTable.Get(-731825584);
                break;
            case ButtonCommand.MoveDown:
                cssClass += StringTable.Get(-731825547);
                break;
            case ButtonCommand.MoveDownDisabled:
                cssClass += DisabledClass(StringTable.Get(-731825622));
                enabled = false;
                break;
            case ButtonCommand.Ok:
                cssClass += StringTable.Get(-731825722);
                break;
            case ButtonCommand.Close:
                cssClass += StringTable.Get(-731825678);
                break;
            case ButtonCommand.Help:
                cssClass += StringTable.Get(-731825773);
                break;
            case ButtonCommand.Export:
                cssClass += StringTable.Get(-731825845);
                break;
            case ButtonCommand.ExportDisabled:
                cssClass += DisabledClass(StringTable.Get(-731825838));
                enabled = false;
                break;
            case ButtonCommand.Import:
                cssClass += StringTable.Get(-731825808);
                break;
            case ButtonCommand.ImportDisabled:
                cssClass += DisabledClass(StringTable.Get(-731825889));
                enabled = false;
                break;
            case ButtonCommand.Print:
                cssClass += StringTable.Get(-731825859);
                break;
            case ButtonCommand.PrintDisabled:
                cssClass += DisabledClass(StringTable.Get(-731825957));
                enabled = false;
                break;
            // A command without a class of its own is turned off, with the disabled prefix, only in
            // its disabled forms.
            default:
                // Example: for ButtonCommand.HIDE, enabled becomes false and only the bare
                // disabled marker is appended; a command whose name does not end in Disabled and
                // is neither DISABLE nor HIDE gets nothing added.
                enabled = !command.ToString().EndsWith("Disabled") && command != ButtonCommand.DISABLE && command != ButtonCommand.HIDE;
                cssClass += enabled ? string.Empty : DisabledClass(string.Empty);
                break;
        }

        // Both properties are written at the end so that the enabled state and the class always
        // come from the same branch.
        button.Enabled = enabled;
        button.CssClass = cssClass;
    }

    internal static void ApplyButtonKind(Button button, ButtonCommand command)
    {
        ApplyButtonState(button, command, false);
    }

    /// <summary>
    /// With an empty argument this returns the disabled marker on its own, as the default branch of
    /// ApplyButtonState uses it.
    /// </summary>
    private static string DisabledClass(string cssClass)
    {
        return StringTable.Get(-731825928) + cssClass;
    }

    internal static void ResetLinkStyleDefault(LinkButton button)
    {
        // Uses a different table entry from ResetLinkStyle, so the two resets give different
        // classes.
        button.CssClass = StringTable.Get(-731826041);
    }
}
