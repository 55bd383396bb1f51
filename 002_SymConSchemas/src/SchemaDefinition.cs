/*
 * A group node whose constructor passes its four arguments unchanged to GroupNode.
 */
using System.Web;

using log4net;

internal sealed class SchemaDefinition : GroupNode {
    public SchemaDefinition(string name, string groupName, string groupType, string groupDefault) : base(name, groupName, groupType, groupDefault) {
    }
}
