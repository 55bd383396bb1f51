using BelviVel;

/// <summary>
/// edit operation on weather values, valid only with valid short names
/// </summary>
internal sealed class WeatherOperation : CopyOperation
{
    public WeatherOperation(EldalorDocBase element)
        : base(element, EditMode.Weather)
    {
    }

    /// <summary>
    /// Needs a current project and an executor. It also needs valid names, and the base check must
    /// pass too.
    /// </summary>
    public override bool IsDataValid()
    {
        return CurrentProject != null && Executor != null && AreNamesValid() && base.IsDataValid();
    }

    /// <summary>
    /// Every child of the working element is cast to IEldalorDocWeatherValue, so a child of another
    /// type throws. Placeholders are not checked. A working element that is not a container counts
    /// as valid.
    /// </summary>
    private bool AreNamesValid()
    {
        bool valid = true;
        EldalorDocContainer container = GetWorkingElement() as EldalorDocContainer;
        if (container != null)
        {
            foreach (EldalorDocBase child in container.Children)
            {
                IEldalorDocWeatherValue weatherValue = (IEldalorDocWeatherValue)child;
                if (!weatherValue.IsPlaceHolder())
                {
                    valid = valid && NameValidator.IsValidShortName(weatherValue.Name);
                }
            }
        }
        return valid;
    }

    public override void SetOpType()
    {
        m_OpType = JSADocOpType.EditWeather;
    }
}
