namespace BelviVel
{
    /// <summary>
    /// Default texts of new document elements.
    /// </summary>
    public static class EldalorNavDocDefaultValues
    {
        public static readonly string switchOn = "On";
        public static readonly string switchOff = "Off";
        public static readonly string controlModeActive = "Active";
        public static readonly string controlModeInactive = "Inactive";
        public static readonly string favouritePanel = "Favourites";
        public static readonly string backButtonLabel = "Back";
        /// <summary>
        /// Line breaks are written as literal \r\n; the project settings turn them into real ones.
        /// </summary>
        public static readonly string placeholderText = "This page has no content yet.\\r\\nAdd controls to fill it.";
    }

    /// <summary>
    /// General default texts.
    /// </summary>
    public static class General
    {
        public static readonly string FavouritePanel_GroupName = "Favourites";
    }
}
