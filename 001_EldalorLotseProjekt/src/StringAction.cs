/// <summary>
/// Callback that takes one string value and returns nothing.
/// </summary>
internal delegate void StringAction(string value);
