/*
 * Exposes settable default minimum and maximum values for a control.
 */
namespace BelviVel
{
    public interface IEldalorDocControlWithDefaultMinMaxValue
    {
        double DefaultMinValue { get; set; }
        double DefaultMaxValue { get; set; }
    }
}
