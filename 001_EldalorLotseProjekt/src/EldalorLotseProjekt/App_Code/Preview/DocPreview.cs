using System.Text;
using System.Web;
using System.Web.UI;
using BelviVel;
using EldalorLotseProjekt.App_Code.BuildingStructure.Model;

namespace EldalorLotseProjekt.App_Code.Preview
{
  /// <summary>
  /// Builds the HTML preview of the element selected in the project tree: a heading with the
  /// element's name and a list of its children, or the fields of a described control.
  /// </summary>
  internal static class DocPreview
  {
    internal static LiteralControl BuildBuildingPreview(DocBuilding building)
    {
      return BuildContainerPreview(building);
    }

    internal static LiteralControl BuildLevelPreview(DocLevel level)
    {
      return BuildContainerPreview(level);
    }

    internal static LiteralControl BuildRoomPreview(DocRoom room)
    {
      return BuildContainerPreview(room);
    }

    internal static LiteralControl BuildControlGroupPreview(DocControlGroup controlGroup)
    {
      return BuildContainerPreview(controlGroup);
    }

    /// <summary>
    /// Code and label always; with showDetails also description, unit and remark. A null
    /// descriptor gives an empty preview.
    /// </summary>
    internal static LiteralControl BuildControlPreview(FieldDescriptor descriptor, bool showDetails)
    {
      StringBuilder html = new StringBuilder();
      if (descriptor != null)
      {
        AppendHeading(html, descriptor.GetCode());
        html.Append("<ul>");
        AppendItem(html, descriptor.GetLabel());
        if (showDetails)
        {
          AppendItem(html, descriptor.GetDescription());
          AppendItem(html, descriptor.GetUnit());
          AppendItem(html, descriptor.GetRemark());
        }
        html.Append("</ul>");
      }
      return new LiteralControl(html.ToString());
    }

    private static LiteralControl BuildContainerPreview(EldalorDocContainer container)
    {
      StringBuilder html = new StringBuilder();
      if (container != null)
      {
        AppendHeading(html, container.Name);
        html.Append("<ul>");
        foreach (EldalorDocBase child in container.Children)
        {
          AppendItem(html, child.Name);
        }
        html.Append("</ul>");
      }
      return new LiteralControl(html.ToString());
    }

    private static void AppendHeading(StringBuilder html, string text)
    {
      html.Append("<h3>").Append(HttpUtility.HtmlEncode(text)).Append("</h3>");
    }

    /// <summary>
    /// Empty texts add no list item.
    /// </summary>
    private static void AppendItem(StringBuilder html, string text)
    {
      if (!string.IsNullOrEmpty(text))
      {
        html.Append("<li>").Append(HttpUtility.HtmlEncode(text)).Append("</li>");
      }
    }
  }
}
