// The namespaces that callers name in using directives. A namespace reaches another assembly
// only through a type declared in it, hence one marker type each.
namespace BelviVel.Items
{
    internal static class NamespaceMarker { }
}

namespace BelviVel.Tools
{
    internal static class NamespaceMarker { }
}

namespace BelviVel.Persistence
{
    internal static class NamespaceMarker { }
}
