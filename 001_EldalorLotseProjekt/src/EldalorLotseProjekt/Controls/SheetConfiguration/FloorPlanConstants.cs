namespace EldalorLotseProjekt.Controls.SheetConfiguration
{
    /// <summary>
    /// Keys of the sheet-configuration tree nodes. SheetConfigUC compares a node's Target (and, on
    /// insert, its Value) with them; the footer area keys are also the area names that
    /// EldalorDocFooter sorts quick links by.
    /// </summary>
    public static class FloorPlanConstants
    {
        public const string HEADER_NODE_KEY = "Header";
        public const string FUNCTIONS_NODE_KEY = "Functions";
        public const string FAVOURITES_NODE_KEY = "Favourites";
        public const string FOOTER_NODE_KEY = "Footer";
        public const string FOOTERLEFT_NODE_KEY = "FooterLeft";
        public const string FOOTERCENTER_NODE_KEY = "FooterCenter";
        public const string FOOTERRIGHT_NODE_KEY = "FooterRight";

        /// <summary>
        /// Target that TreeNodeBuilder gives every quick-link node.
        /// </summary>
        public static readonly string QUICKLINK_CENTER_NODE_KEY = StringTable.ajh(-731826401);
    }
}
