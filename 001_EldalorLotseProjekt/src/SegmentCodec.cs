/// <summary>
/// Converts between dash-separated text and arrays of strings or unsigned numbers. Splitting trims
/// every part, so "1 - 2-3" gives "1", "2", "3", and splitting always returns true; empty input
/// gives one empty segment. Joining puts a separator from StringTable between segments and turns an
/// empty array into an empty string with true. ParseUintSegments stops at the first segment that
/// NumberConverter rejects and returns false with the array partly filled. FormatUintSegments,
/// unlike JoinDashSegments, returns false for an empty array.
/// </summary>
internal sealed class SegmentCodec
{
    public SegmentCodec()
    {
    }

    internal static bool SplitDashSegments(string value, out string[] segments)
    {
        string[] parts = value.Split('-');
        segments = new string[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            segments[i] = parts[i].Trim();
        }
        return true;
    }

    internal static bool JoinDashSegments(string[] segments, out string value)
    {
        value = string.Empty;
        int count = segments.Length;
        if (count > 0)
        {
            value = segments[0];
            for (int i = 1; i < count; i++)
            {
                value = value + StringTable.Get(-731825056);
                value = value + segments[i];
            }
        }
        return true;
    }

    internal static bool ParseUintSegments(string value, out uint[] numbers)
    {
        numbers = null;
        string[] segments;
        if (!SplitDashSegments(value, out segments))
        {
            return false;
        }
        numbers = new uint[segments.Length];
        for (int i = 0; i < segments.Length; i++)
        {
            if (!NumberConverter.TryParseUInt(segments[i], out numbers[i]))
            {
                return false;
            }
        }
        return true;
    }

    internal static bool FormatUintSegments(uint[] numbers, out string value)
    {
        value = string.Empty;
        int count = numbers.Length;
        if (count == 0)
        {
            return false;
        }
        string[] segments = new string[count];
        for (int i = 0; i < count; i++)
        {
            if (!NumberConverter.TryFormatUInt(numbers[i], out segments[i]))
            {
                return false;
            }
        }
        return JoinDashSegments(segments, out value);
    }
}
