/*
 * Models a footer with three quick link areas (left, center and right), which the constructor adds
 * as EldalorDocQuickLinks children in that order. Add, InsertAt and Remove act only on
 * EldalorDocQuickLink items. Each link is routed to an area by matching its Area string against
 * FooterLeft, FooterCenter or FooterRight, and anything else is ignored. The center area takes a
 * link through Add or InsertAt only while it is empty, so it holds at most one, which
 * IsCenterAreaOccupied reports. Lookup and removal by Guid search the three areas in turn.
 */
using System;
using System.Collections.Generic;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocFooter : EldalorDocContainer
    {
        /// <summary>
        /// These indexes must match the order in which the constructor adds the three areas.
        /// Changing one side alone makes the properties return the wrong area.
        /// </summary>
        const int QUICK_LINK_LEFT = 0;
        const int QUICK_LINK_CENTER = 1;
        const int QUICK_LINK_RIGHT = 2;

        public EldalorDocQuickLinks LeftQuickLinks
        {
            get
            {
                // Children is indexed directly once it is non-empty, which relies on the
                // constructor having added all three areas.
                if (Children != null && Children.Count > 0)
                    return Children[QUICK_LINK_LEFT] as EldalorDocQuickLinks;
                else
                    return null;
            }
        }
        public EldalorDocQuickLinks CenterQuickLinks
        {
            get
            {
                if (Children != null && Children.Count > 0)
                    return Children[QUICK_LINK_CENTER] as EldalorDocQuickLinks;
                else
                    return null;
            }
        }
        public EldalorDocQuickLinks RightQuickLinks
        {
            get
            {
                if (Children != null && Children.Count > 0)
                    return Children[QUICK_LINK_RIGHT] as EldalorDocQuickLinks;
                else
                    return null;
            }
        }

        /// <summary>
        /// True only when the center area holds exactly one link. An empty or missing center area
        /// counts as free.
        /// </summary>
        public bool IsCenterAreaOccupied
        {
            get { return CenterQuickLinks != null && CenterQuickLinks.Children != null && CenterQuickLinks.Children.Count == 1; }
        }

        public EldalorDocFooter(string name, EldalorDocBase parent)
            : base(name, parent)
        {
            // base.Add is needed here because the overridden Add below only routes quick links
            // into areas and would drop these containers.
            base.Add(new EldalorDocQuickLinks("FooterLeft", this, EldalorDocQuickLinks.QuickLinksArea.Left));
            base.Add(new EldalorDocQuickLinks("FooterCenter", this, EldalorDocQuickLinks.QuickLinksArea.Center));
            base.Add(new EldalorDocQuickLinks("FooterRight", this, EldalorDocQuickLinks.QuickLinksArea.Right));
        }

        public override void Add(EldalorDocBase eldalorDoc)
        {
            EldalorDocQuickLink quicklink = eldalorDoc as EldalorDocQuickLink;
            // Items that are not quick links fall through without effect and without an error.
            if (quicklink != null)
            {
                switch (quicklink.Area)
                {
                    case "FooterLeft":
                        if (LeftQuickLinks != null) 
                            LeftQuickLinks.Add(quicklink);
                        break;

                    // For example, adding a second link whose Area is FooterCenter while one is
                    // already there does nothing.
                    case "FooterCenter":
                        if (CenterQuickLinks != null && CenterQuickLinks.Children.Count == 0)
                            CenterQuickLinks.Add(quicklink);
                        break;

                    case "FooterRight":
                        if (RightQuickLinks != null)
                            RightQuickLinks.Add(quicklink);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The index applies within the chosen area's own list, not across the whole footer.
        /// </summary>
        public override void InsertAt(int index, EldalorDocBase eldalorDoc)
        {
            EldalorDocQuickLink quicklink = eldalorDoc as EldalorDocQuickLink;
            if (quicklink != null)
            {
                switch (quicklink.Area)
                {
                    case "FooterLeft":
                        if (LeftQuickLinks != null)
                            LeftQuickLinks.InsertAt(index, quicklink);
                        break;

                    case "FooterCenter":
                        if (CenterQuickLinks != null && CenterQuickLinks.Children.Count == 0)
                            CenterQuickLinks.InsertAt(index, quicklink);
                        break;

                    case "FooterRight":
                        if (RightQuickLinks != null)
                            RightQuickLinks.InsertAt(index, quicklink);
                        break;

                    default:
                        break;
                }
            }
        }

        public override void Remove(EldalorDocBase eldalorDoc)
        {
            EldalorDocQuickLink quicklink = eldalorDoc as EldalorDocQuickLink;
            if (quicklink != null)
            {
                switch (quicklink.Area)
                {
                    case "FooterLeft":
                        if (LeftQuickLinks != null)
                            LeftQuickLinks.Remove(quicklink);
                        break;

                    case "FooterCenter":
                        if (CenterQuickLinks != null && CenterQuickLinks.Children.Count == 0)
                            CenterQuickLinks.Remove(quicklink);
                        break;

                    case "FooterRight":
                        if (RightQuickLinks != null)
                            RightQuickLinks.Remove(quicklink);
                        break;
                    default:
                        break;
                }
            }
            // A second pass checks every area by containment, so a link is still removed when its
            // Area no longer names the area that holds it. Each check returns after the first
            // removal.
            if (LeftQuickLinks != null && CenterQuickLinks != null && RightQuickLinks != null)
            {
                if (LeftQuickLinks.Contains(eldalorDoc))
                {
                    LeftQuickLinks.Remove(eldalorDoc);
                    return;
                }

                if (CenterQuickLinks.Contains(eldalorDoc))
                {
                    CenterQuickLinks.Remove(eldalorDoc);
                    return;
                }
                if (RightQuickLinks.Contains(eldalorDoc))
                {
                    RightQuickLinks.Remove(eldalorDoc);
                    return;
                }
            }
        }

        /// <summary>
        /// Asks each area in turn to find the Guid, then removes the found item from that area and
        /// stops. If nothing matches, nothing changes.
        /// </summary>
        public override void RemoveByGuid(Guid guid)
        {
            for (int i=0 ; i < Children.Count ; i++)
            {
                EldalorDocBase child = Children[i];
                if (child != null)
                {
                    EldalorDocBase childToDelete = child.FindByGuid(guid);
                    if (childToDelete != null)
                    {
                        child.Remove(childToDelete);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Searches the left area, then the center, then the right, and returns the first hit or
        /// null.
        /// </summary>
        public override EldalorDocBase FindByGuid(Guid guid)
        {
            EldalorDocBase findItem = LeftQuickLinks.FindByGuid(guid);
            if (findItem == null)
            {
                findItem = CenterQuickLinks.FindByGuid(guid);
            }
            if (findItem == null)
            {
                findItem = RightQuickLinks.FindByGuid(guid);
            }
            return findItem;
        }
    }
}
