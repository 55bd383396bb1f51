/// <summary>
/// Texts shared by the model classes.
/// </summary>
internal static class CommonStrings
{
    /// <summary>
    /// Separator between the apartment name and the flat number.
    /// </summary>
    internal const string APARTMENT_NUMBER_SEPARATOR = " ";
}
