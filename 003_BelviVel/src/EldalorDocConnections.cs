/*
 * Holds a project's connections and normalises each new child's name before creating it. Names
 * that begin with @ are kept as given, and so are names starting with the time switch or store
 * scene prefix. Every other name gets the default schema prefix and a space in front, and the new
 * connection is created with this collection as parent and added to it.
 */
using System;
using log4net;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocConnections : EldalorDocContainer
    {
        private static readonly string s_DefaultSchemaPrefixIfNoPrefix = "@default-knx-0";
        // The slot keys of the time switch and store scene configurations start with these.
        public static readonly string s_Timeswitch_Connection_Prefix = "timeswitch";
        public static readonly string s_StoreScene_Connection_Prefix = "store_scene";

        public EldalorDocConnections() : this(null)
        {
        }

        public EldalorDocConnections(EldalorDocBase parent) : base(string.Empty, parent)
        {
        }


        public override EldalorDocBase CreateChild(string name)
        {
            if (!name.StartsWith("@"))
            {
                name = AddDefaultSchemaPrefix(name);
            }

            EldalorDocConnection connection = new EldalorDocConnection(name, this);

            Add(connection);
            return connection;
        }

        private string AddDefaultSchemaPrefix(string name)
        {
            if (!name.StartsWith(s_Timeswitch_Connection_Prefix) && !name.StartsWith(s_StoreScene_Connection_Prefix))
            {
                name = s_DefaultSchemaPrefixIfNoPrefix + " " + name;
            }

            return name;
        }

    }
}
