/*
 * Builds one CSV line for a category from its name, address and padded group address, joined by
 * separator strings taken from StringTable.
 */
using EldalorLotseProjekt.App_Code.EtsExport.Model;

internal sealed class Category : CsvRow
{
    /// <summary>
    /// Adds no state of its own and passes both arguments unchanged to CsvRow.
    /// </summary>
    public Category(string value, int sortField) : base(value, sortField)
    {
    }
    /// <summary>
    /// Pads the group address, then appends a fixed suffix.
    /// </summary>
    public string FormatNumberField()
    {
        return PadNumber(GetGroupAddress()) + StringTable.ajh(-731832142);
    }

    internal override string ToCsvLine()
    {
        // Fixed column order: name, GetAddress() three times, then the number.
        return StringTable.ajh(-731827681) + Name + StringTable.ajh(-731827681) + GetAddress() + StringTable.ajh(-731827100) + GetAddress() + StringTable.ajh(-731827100) + GetAddress() + StringTable.ajh(-731827681) + FormatNumberField() + StringTable.ajh(-731827681);
    }
}
