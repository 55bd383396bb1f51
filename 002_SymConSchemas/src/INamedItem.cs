/*
 * Contract for a named item with a source name and active, visible and locked flags.
 */
using System.Web;

using log4net;

internal interface INamedItem {
    string Name { get; }

    string GetSourceName();

    bool IsActive();
    bool IsVisible();
    bool IsLocked();
}
