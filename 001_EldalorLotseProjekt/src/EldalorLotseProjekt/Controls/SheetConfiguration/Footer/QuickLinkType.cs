namespace EldalorLotseProjekt.Controls.SheetConfiguration.Footer
{
    /// <summary>
    /// Values of the quick-link type list; they are stored as EldalorDocQuickLink.Type, which
    /// tells "Function" and "Sheet" links apart.
    /// </summary>
    public static class QuickLinkType
    {
        public const string ACTIONMENU = "ActionMenu";
        public const string WHOLENAVIGATION_MENU = "WholeNavigationMenu";
        public const string FUNCTION = "Function";
        public const string SHEET = "Sheet";
        public const string SITEMAP = "Sitemap";
        public const string PERSONALDATA = "PersonalData";
        public const string HOMEPAGE = "Homepage";
    }

    /// <summary>
    /// Values of the quick-link area list: the footer area names EldalorDocFooter sorts links by.
    /// The top row is the centre area, which holds one link.
    /// </summary>
    public static class QuickLinkAreaString
    {
        public const string TOP = FloorPlanConstants.FOOTERCENTER_NODE_KEY;
        public const string BOTTOM = FloorPlanConstants.FOOTERLEFT_NODE_KEY;
    }

    public static class QuickLinkArea
    {
        public const string Top = QuickLinkAreaString.TOP;
    }
}
