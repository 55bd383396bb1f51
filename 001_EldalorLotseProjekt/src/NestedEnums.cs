// The enums that the partial classes of this folder use as nested types.

partial class CopyOperation
{
    /// <summary>
    /// How the working copy is made. Only Deep and Shallow make one (ApplyCopyMode), and every
    /// edit reads its working copy, so each editing mode is the deep copy.
    /// </summary>
    internal enum EditMode
    {
        Deep,
        Shallow,
        Edit = Deep,
        EDIT = Deep,
        EditElement = Deep,
        ViewElement = Deep,
        UpdateQuickLink = Deep,
        COPY = Deep,
        CTRL_DETAILS = Deep,
        Document = Deep,
        Header = Deep,
        Weather = Deep,
        Pause = Deep
    }
}

partial class ClipboardState
{
    /// <summary>
    /// The copy button's content copy is the copy whose channel connections are cleared.
    /// </summary>
    internal enum OperationKind
    {
        Copy,
        ContentCopy = Copy,
        RefCopy
    }
}

partial class ButtonStyles
{
    internal enum ButtonCommand
    {
        Add, AddDisabled, Save, Cancel, Back, Ok, Close, Help, Print, PrintDisabled,
        Edit, EditDisabled, Delete, DeleteDisabled, Copy, CopyDisabled, Cut, CutDisabled,
        Paste, PasteDisabled, MoveUp, MoveUpDisabled, MoveDown, MoveDownDisabled,
        Export, ExportDisabled, Import, ImportDisabled,
        Undo, UndoDisabled, Redo, RedoDisabled,
        green, green_active, yellow, yellow_active, blue, blue_active, default_navi, default_navi_active,
        DeleteUserDisabled, DeleteUserInactive,
        RenameUserDisabled, RenameUserInactive, RenameUserActive,
        ChangePasswordDisabled, ChangePasswordInactive, ChangePasswordActive,
        CreateUserInactive, CreateUserActive,
        DISABLE, HIDE
    }
}

partial class BuildingOperation
{
    internal enum BuildingError
    {
        None,
        Field1Invalid,
        Field2Invalid,
        Field3Invalid,
        Field4Invalid,
        Field5Invalid,
        BuildingMissing
    }
}

partial class BuildingStructureOp
{
    /// <summary>
    /// The insert control reads the states under its own names.
    /// </summary>
    internal enum BuildingOpState
    {
        Valid,
        InvalidEntry1,
        InvalidEntry2,
        InvalidEntry3,
        InvalidEntry4,
        InvalidEntry5,
        MissingBuilding,
        MissingLevel,
        InvalidName01 = InvalidEntry1,
        InvalidName02 = InvalidEntry2,
        InvalidName03 = InvalidEntry3,
        InvalidName04 = InvalidEntry4,
        InvalidName05 = InvalidEntry5,
        NoBuildingSelected = MissingBuilding,
        NoLevelSelected = MissingLevel
    }
}

partial class RoomStructureOp
{
    internal enum RoomOpState
    {
        Valid,
        InvalidName1,
        InvalidName2,
        InvalidName3,
        InvalidName4,
        InvalidName5,
        MissingBuilding,
        MissingLevel,
        MissingRoom
    }
}

partial class KeyValueValidationOp
{
    internal enum KeyValueValidationState
    {
        Valid,
        InvalidName,
        InvalidEntry1,
        InvalidEntry2,
        InvalidEntry3,
        InvalidEntry4,
        InvalidEntry5,
        MissingProject
    }
}

partial class FieldDescriptor
{
    internal enum FieldKind
    {
        Standard,
        Composite
    }
}
