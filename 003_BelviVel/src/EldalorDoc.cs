namespace BelviVel
{
    /// <summary>
    /// Names of the DALI 2.1 sub-categories of the SymCon configurations; the extended names
    /// contain the base names.
    /// </summary>
    public static class EldalorDoc
    {
        public const string s_SubCategoryDali21Readingmode = "Dali21Readingmode";
        public const string s_SubCategoryDali21ReadingmodeExtended = "Dali21ReadingmodeExtended";
        public const string s_SubCategoryDali21Gear = "Dali21Gear";
        public const string s_SubCategoryDali21GearExtended = "Dali21GearExtended";
    }
}
