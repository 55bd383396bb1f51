/*
 * Internal contract for a settable minimum and maximum value range.
 */
namespace BelviVel
{
    interface IEldalorDocControlWithMinMaxValue
    {
        double MinValue { get; set; }
        double MaxValue { get; set; }
    }
}
