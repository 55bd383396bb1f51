/*
 * Predicate used when iterating controls: Match decides whether a control is included.
 */
namespace BelviVel
{
    public interface IEldalorDocControlIteratorFilter
    {
        bool Match(EldalorDocControl Ctrl);
    }
}
