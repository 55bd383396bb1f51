using BelviVel;

/// <summary>
/// edit operation on a document header
/// </summary>
internal sealed class HeaderOperation : CopyOperation
{
    public HeaderOperation(EldalorDocHeader header)
        : base(header, EditMode.Header)
    {
    }
}
