namespace EldalorLotseProjekt.CustomClasses
{
    /// <summary>
    /// CSS classes of the floor plan's connection-settings link buttons.
    /// </summary>
    public static class CssConst
    {
        public const string ButtonControl = "ButtonControl";
        public const string ButtonControlSelected = "ButtonControlSelected";
    }
}
