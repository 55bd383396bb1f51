/*
 * Node type that owns an ordered list of child nodes and implements the tree operations of
 * EldalorDocBase over it. Adding or inserting a child also points the child's Parent at this
 * container, and positions exchanged through InsertAt and GetPosition are 1-based. Lookups by GUID
 * or name search direct children only. ShallowClone copies this node with an empty child list.
 * DeepClone copies the whole subtree and then gives every descendant a fresh GUID, so the copy can
 * sit next to the original.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace BelviVel {
    /// <summary>
    /// class of the visualization graph representation in the EldalorNavigator document model(DOM) that contains child elements
    /// </summary>
    [Serializable()]
    public class EldalorDocContainer : EldalorDocBase {
        /// <summary>
        /// The order of this list is the display order: index i here is position i+1 for InsertAt
        /// and GetPosition.
        /// </summary>
        public List<EldalorDocBase> Children { get; set; }

        public EldalorDocContainer()
            : this("", null) {
        }

        public EldalorDocContainer(String name, EldalorDocBase parent)
            : base(name, parent) {
            Children = new List<EldalorDocBase>();
        }

        /// <summary>
        /// A null argument is ignored. The same element can be added twice, and it is not taken out
        /// of any earlier parent's list; only its Parent link moves here.
        /// </summary>
        public override void Add(EldalorDocBase eldalorDoc) {
            if (eldalorDoc != null) {
                Children.Add(eldalorDoc);
                if (eldalorDoc.Parent != this) {
                    eldalorDoc.Parent = this;
                }
            }
        }
        /// <summary>
        /// index is 1-based. It is lowered by one and accepted only from 1 to Count+1; anything
        /// else is ignored without error. With three children, InsertAt(1, x) puts x first and
        /// InsertAt(4, x) appends it.
        /// </summary>
        public override void InsertAt(int index, EldalorDocBase eldalorDoc) {
            index--;
            if (eldalorDoc != null) {
                if ((index > -1) && (index <= Children.Count)) {
                    Children.Insert(index, eldalorDoc);
                    if (eldalorDoc.Parent != this) {
                        eldalorDoc.Parent = this;
                    }
                }
            }
        }
        /// <summary>
        /// Removes the first occurrence only and leaves the element's Parent link unchanged.
        /// </summary>
        public override void Remove(EldalorDocBase eldalorDoc) {
            if (eldalorDoc != null) {
                Children.Remove(eldalorDoc);
            }
        }
        public override void RemoveByGuid(Guid guid) {
            EldalorDocBase eldalorDoc = FindByGuid(guid);
            if (eldalorDoc != null) {
                Remove(eldalorDoc);
            }
        }
        /// <summary>
        /// Checks direct children in order and returns the first match, or null. Grandchildren are
        /// not searched, so RemoveByGuid also acts on direct children only.
        /// </summary>
        public override EldalorDocBase FindByGuid(Guid guid) {
            foreach (EldalorDocBase eldalorDoc in Children) {
                if (eldalorDoc.GUID.Equals(guid)) {
                    return eldalorDoc;
                }
            }
            return null;
        }
        /// <summary>
        /// A plain container cannot create children; subclasses that need CreateChild override it.
        /// </summary>
        public override EldalorDocBase CreateChild(String name) {
            throw new NotImplementedException();
        }
        public override EldalorDocBase CreateChild(String ctrlXmlToken, String name) {
            throw new NotImplementedException();
        }
        public override R Accept<R>(EldalorDocVisitor<R> visitor) {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Case-sensitive match on Name among direct children; the first match wins.
        /// </summary>
        public override EldalorDocBase FindByName(String name) {
            foreach (EldalorDocBase eldalorDoc in Children) {
                if (eldalorDoc.Name.Equals(name)) {
                    return eldalorDoc;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns this node's 1-based index in the parent's list, matched by GUID text rather than
        /// by reference. A node without a parent, or one not found in its parent's list, reports 1.
        /// </summary>
        public override int GetPosition() {
            if (Parent != null) {
                EldalorDocContainer container = Parent as EldalorDocContainer;
                for (int i = 0; i < container.Children.Count; i++) {
                    if (container.Children[i].StrGUID == this.StrGUID) {
                        return i+1;
                    }
                }
            }
            return 1;
        }
        /// <summary>
        /// Walks up the Parent chain until a node that supplies its own project answers; a detached
        /// node returns null.
        /// </summary>
        public override EldalorDocProject Project
        {
            get
            {
                if(Parent != null)
                {
                    return Parent.Project;
                }
                return null;
            }
        }

        /// <summary>
        /// The real child list is swapped for an empty one while serializing, so the copy carries
        /// this node's own fields but no children. The original list is put back afterwards.
        /// </summary>
        public override EldalorDocBase ShallowClone()
        {
            EldalorDocBase cloneElement;
            List<EldalorDocBase> orgChildren = Children;
            List<EldalorDocBase> tmpChildren = new List<EldalorDocBase>();
            using (MemoryStream memoryStream = new MemoryStream())
            {
                //temporary empty the children
                Children = tmpChildren;
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(memoryStream, this);
                memoryStream.Position = 0;
                cloneElement = (EldalorDocBase)formatter.Deserialize(memoryStream);
                //restore children
                Children = orgChildren;
            }
            return cloneElement;
        }

        /// <summary>
        /// The base method detaches Parent and copies the subtree; this override then renews the
        /// GUIDs below the copy.
        /// </summary>
        public override EldalorDocBase DeepClone()
        {
            EldalorDocContainer doc = base.DeepClone() as EldalorDocContainer;
            doc.MakeNewGuid();
            return doc;
        }

        /// <summary>
        /// Recurses into nested containers. The node it is called on keeps its GUID, so a deep
        /// clone's root shares the GUID of its source while all descendants get new ones.
        /// </summary>
        private void MakeNewGuid()
        {
            foreach (EldalorDocBase doc in Children)
            {
                doc.GUID = Guid.NewGuid();
                if (doc is EldalorDocContainer)
                {
                    (doc as EldalorDocContainer).MakeNewGuid();
                }
            }
        }

        public bool Contains(EldalorDocBase eldalorDoc)
        {
            return Children.Contains(eldalorDoc);
        }

        /// <summary>
        /// Names shared with the callers: control tokens of the overview lists, quick-link types,
        /// and the element, attribute and value names of the weather value configuration file.
        /// </summary>
        public static class Tags
        {
            public const string XML_TAG_ELEMENT_OVERVIEW_ELEMENT = "CsChartControl";
            public const string XML_TAG_TIMESWITCH_OVERVIEW_ELEMENT = "TimeSwitchControl";
            public const string XML_ATTRIB_PATH = "Function";
            public const string XML_FUNCTION_ICON = "Sheet";

            public const string CONFIG_XML_FILE_NAME = "WeatherValues.xml";
            public const string XML_WEATHER_SYM_ELEMENTS = "WeatherSymconItems";
            public const string XML_SYMCON_ELEMENT = "SymconItem";
            public const string XML_WEATHER_VIRTUAL_OUTPUT_ELEMENTS = "WeatherVirtualOutputs";
            public const string XML_WEATHER_VIRTUAL_OUTPUT = "Custom_";
            public const string XML_ATTRIB_NUMBER_OF_AVAIL_VIRT_OUTPUTS = "NumberOfAvailableOutputs";
            public const string XML_ATTRIB_VALUE_NAME = "ValueName";
            public const string XML_ATTRIB_ITEM_TYPE = "ItemType";
            public const string XML_ATTRIB_SYM_VALUE_TYPE = "SymValueType";
            public const string XML_ATTRIB_DEFAULT_LABEL = "DefaultLabel";
            public const string XML_ATTRIB_UNIT_0_LABEL = "Unit0Label";
            public const string XML_ATTRIB_UNIT_0 = "Unit0";
            public const string XML_ATTRIB_UNIT_1 = "Unit1";
            public const string XML_ATTRIB_UNDEFINED_LBL = "UndefinedLabel";
            public const string XML_ATTRIB_ICON_NAME = "IconName";
            public const string XML_ATTRIB_VALUE_TYPE = "ValueType";
            public const string XML_ATTIR_DECIMAL_PLACES = "DecimalPlaces";
            public const string WEATHER_TYPE_INPUT_VALUE = "input";
            public const string WEATHER_TYPE_OUPUT_VALUE = "output";
        }

    }
}
