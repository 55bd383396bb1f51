/*
 * Group node that holds controls created from their XML token through EldalorDocControlFactory,
 * and sends visitors to the group overload.
 */
using System;

namespace BelviVel {
    [Serializable()]
    public class EldalorDocControlGroup : EldalorDocContainer, IHasFont {
        public String Font { get; set; }
        public int LabelFontSize { get; set; }

        public EldalorDocControlGroup(String name, EldalorDocBase parent)
            : base(name, parent) {
        }

        public EldalorDocControlGroup(EldalorDocBase parent)
            : this("", parent) {
        }

        /// <summary>
        /// When the factory returns null for an unknown token, Add ignores it and null is returned
        /// to the caller.
        /// </summary>
        public override EldalorDocBase CreateChild(String ctrlXmlToken, String name) {
            EldalorDocBase child = EldalorDocControlFactory.Instance.Create(ctrlXmlToken);
            if (child != null) {
                child.Name = name;
                child.Parent = this;
            }
            Add(child);
            return child;          
        }

        public override R Accept<R>(EldalorDocVisitor<R> visitor) {
            return visitor.Visit(this);
        }
    }
}
