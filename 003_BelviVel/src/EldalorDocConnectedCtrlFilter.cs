/*
 * Filter for control iteration that lets a control through exactly when its IsConnected flag is
 * true.
 */
namespace BelviVel
{
    public class EldalorDocConnectedCtrlFilter : IEldalorDocControlIteratorFilter
    {
        public EldalorDocConnectedCtrlFilter()
        {
        }

        #region IEldalorDocControlIteratorFilter Members

        public bool Match(EldalorDocControl Ctrl)
        {
            return Ctrl.IsConnected;
        }

        #endregion
    }

}
