using System;

namespace BelviVel
{
    /// <summary>
    /// The project's list of chart controls.
    /// </summary>
    [Serializable]
    public class EldalorDocCsCharts : EldalorDocContainer
    {
        public EldalorDocCsCharts(string name, EldalorDocBase parent) : base(name, parent) { }

        public override EldalorDocBase CreateChild(string ctrlXmlToken, string name)
        {
            EldalorDocBase child = EldalorDocControlFactory.Instance.Create(ctrlXmlToken);
            if (child != null)
            {
                child.Name = name;
                child.Parent = this;
            }
            Add(child);
            return child;
        }

        /// <summary>
        /// Only charts may be pasted into this list.
        /// </summary>
        public override bool CanPaste(EldalorDocBase element)
        {
            return element is EldalorDocCsChart;
        }
    }
}
