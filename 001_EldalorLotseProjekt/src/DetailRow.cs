/*
 * A CSV row for a detail entry. FormatRow joins the padded group address and the middle group
 * address with fixed table strings, and ToCsvLine places the address, the name and that formatted
 * value between separators.
 */
using EldalorLotseProjekt.App_Code.EtsExport.Model;

internal sealed class DetailRow : CsvRow
{
    public DetailRow(string name, int number, int level) : base(name, number, level)
    {
    }

    public string FormatRow()
    {
        return CsvRow.PadNumber(GetGroupAddress()) + StringTable.Get(-731832241) + GetMiddleGroupAddress() + StringTable.Get(-731832249);
    }

    internal override string ToCsvLine()
    {
        string quote = StringTable.Get(-731827100);
        string separator = StringTable.Get(-731827681);
        return quote + GetAddress() + separator + Name + separator + GetAddress()
            + quote + GetAddress() + separator + FormatRow() + separator;
    }
}
