/*
 * Lets a document element carry a font name and a label font size.
 */
namespace BelviVel
{
    public interface IHasFont
    {
        string Font { get; set; }
        int LabelFontSize { get; set; }
    }
}
