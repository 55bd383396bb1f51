/*
 * A document operation that carries an array of element-info user controls and a DocProject as its
 * executor. It is valid only when both are set and every control's trimmed name passes
 * NameValidator.
 */
using System;
using BelviVel;
using EldalorLotseProjekt.App_Code.Project.Model;
using EldalorLotseProjekt.Controls.PageRoom.ElementInfos;

internal sealed class ElementInfoOperation : EldalorDocOp
{
    private ElementInfosUserControlUC[] m_ElementInfos;

    public ElementInfoOperation()
        : this( null )
    {
    }

    public ElementInfoOperation( DocProject project )
        : base( (EldalorDocBase) null )
    {
        // A null project, as passed by the parameterless constructor, leaves Executor unset and
        // skips SetOpType, so IsDataValid returns false.
        if( project == null )
        {
            return;
        }

        Executor = project;
        SetOpType();
    }

    public ElementInfosUserControlUC[] GetElementInfos()
    {
        return m_ElementInfos;
    }

    public void SetElementInfos( ElementInfosUserControlUC[] elementInfos )
    {
        m_ElementInfos = elementInfos;
    }

    public override bool IsDataValid()
    {
        bool valid = GetElementInfos() != null && Executor != null;
        if( GetElementInfos() != null )
        {
            foreach( ElementInfosUserControlUC elementInfo in GetElementInfos() )
            {
                valid = valid && NameValidator.IsValidEntryName( elementInfo.Name.Trim() );
                // This runs even after valid has turned false, so every control's label gets its
                // error flag set or cleared on each call.
                elementInfo.NameLabelUC.ShowError = !NameValidator.IsValidEntryName( elementInfo.Name.Trim() );
            }
        }
        return valid;
    }

    public override void SetOpType()
    {
        m_OpType = EldalorDocOp.JSADocOpType.SetElementInfos;
    }
}
