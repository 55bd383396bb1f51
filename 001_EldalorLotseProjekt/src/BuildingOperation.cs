/*
 * Validates an edit to the building held in session state. The constructor binds the operation to
 * the session's current project, sets its operation type and clears the error code. The building
 * is read and written through SessionState2 rather than stored in the operation. IsDataValid
 * checks each error field name in order, records which of the first five failed, and then requires
 * a building to be present.
 */
using System.Collections.Generic;
using EldalorLotseProjekt.App_Code.BuildingStructure.Model;
using BelviVel;

internal sealed partial class BuildingOperation : EldalorDocOp
{
    private List<string> _errorFields;
    private BuildingError _errorCode;

    public BuildingOperation() : base(null)
    {
        CurrentProject = (EldalorDocProject)SessionState2.GetProject();
        m_OpType = (EldalorDocOp.JSADocOpType)2;
        SetErrorCode(BuildingError.None);
    }

    public DocBuilding GetBuilding()
    {
        return SessionState2.GetBuilding();
    }

    public void SetBuilding(DocBuilding building)
    {
        SessionState2.SetBuilding(building);
    }

    public List<string> GetErrorFields()
    {
        return _errorFields;
    }

    public void SetErrorFields(List<string> fields)
    {
        _errorFields = fields;
    }

    public BuildingError GetErrorCode()
    {
        return _errorCode;
    }

    public void SetErrorCode(BuildingError code)
    {
        _errorCode = code;
    }

    public override bool IsDataValid()
    {
        // SetErrorFields must have been called first; with a null list the Count access throws.
        for (int i = 0; i < GetErrorFields().Count; i++)
        {
            if (!NameValidator.IsValidFieldName(GetErrorFields()[i]))
            {
                // The position is one-based: an invalid third name has i = 2, hits case 3 and sets
                // Field3Invalid. A failing name past the fifth sets no code, so the previous code
                // stays, yet false is still returned.
                switch (i + 1)
                {
                    case 1:
                        SetErrorCode(BuildingError.Field1Invalid);
                        break;
                    case 2:
                        SetErrorCode(BuildingError.Field2Invalid);
                        break;
                    case 3:
                        SetErrorCode(BuildingError.Field3Invalid);
                        break;
                    case 4:
                        SetErrorCode(BuildingError.Field4Invalid);
                        break;
                    case 5:
                        SetErrorCode(BuildingError.Field5Invalid);
                        break;
                }
                return false;
            }
        }

        // Reached only when all names pass, so a name error takes precedence over a missing
        // building.
        if (GetBuilding() == null)
        {
            SetErrorCode(BuildingError.BuildingMissing);
            return false;
        }
        return true;
    }

    public override void SetOpType()
    {
    }
}
