/*
 * Keeps sixteen chart configurations, created in the constructor with the numbers 1 to 16. Callers
 * can look them up by number or check whether a connection is in use. Both lookups walk the
 * children through the enumerator in order and stop at the first match.
 */
using System.Collections;

namespace BelviVel
{
    [System.Serializable]
    public class EldalorDocCsChartsConfigurations : EldalorDocContainer, IEnumerable
    {
        const int CHARTS_NUMBER = 16;

        /// <summary>
        /// Both shorter constructors chain to the named one, so every instance gets all sixteen
        /// configurations.
        /// </summary>
        public EldalorDocCsChartsConfigurations(EldalorDocBase parent) : this(string.Empty, parent) { }

        public EldalorDocCsChartsConfigurations() : this(string.Empty, null)
        {}

        public EldalorDocCsChartsConfigurations(string name, EldalorDocBase parent): base(name, parent)
        {
            for (int i = 1; i <= CHARTS_NUMBER; i++)
            {
                this.Add(new EldalorDocCsChartConfiguration(i));
            }
        }

        public IEnumerator GetEnumerator()
        {
            foreach (EldalorDocCsChartConfiguration channel in Children)
            {
                yield return channel;
            }
        }

        /// <summary>
        /// Returns null when no configuration carries the number.
        /// </summary>
        public EldalorDocCsChartConfiguration GetConfigurationByNumber(int number)
        {
            foreach (EldalorDocCsChartConfiguration conf in this)
            {
                if (conf.Number == number)
                {
                    return conf;
                }
            }
            return null;
        }
        /// <summary>
        /// Compares with string equality, so a null argument matches configurations whose
        /// Connection is null.
        /// </summary>
        public bool IsConnectionUsed(string connection)
        {
          foreach (EldalorDocCsChartConfiguration conf in this)
          {
            if (conf.Connection == connection)
            {
              return true;
            }
          }
          return false;
        }
    }
}
