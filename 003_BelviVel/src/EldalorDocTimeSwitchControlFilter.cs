namespace BelviVel
{
    /// <summary>
    /// used to iterate over all control elements in the visualization graph in the EldalorNavigator document model(DOM)
    /// </summary>
    public class EldalorDocTimeSwitchControlFilter : IEldalorDocControlIteratorFilter
    {
        /// <summary>
        /// Keeps time switches only, including any subclasses.
        /// </summary>
        public bool Match(EldalorDocControl Ctrl)
        {
            return (Ctrl is EldalorDocTimeSwitch);
        }
    }
}
