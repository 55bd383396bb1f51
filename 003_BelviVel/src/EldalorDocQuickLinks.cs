using System;

namespace BelviVel
{
    /// <summary>
    /// One area of the footer; its children are quick links.
    /// </summary>
    [Serializable]
    public class EldalorDocQuickLinks : EldalorDocContainer
    {
        public enum QuickLinksArea { Left, Center, Right }

        public QuickLinksArea Area { get; set; }

        public EldalorDocQuickLinks(string name, EldalorDocBase parent, QuickLinksArea area) : base(name, parent)
        {
            Area = area;
        }

        /// <summary>
        /// Only quick links may be pasted into an area.
        /// </summary>
        public override bool CanPaste(EldalorDocBase element)
        {
            return element is EldalorDocQuickLink;
        }
    }
}
