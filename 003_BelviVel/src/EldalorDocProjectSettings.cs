/*
 * Leaf node holding project-wide font and placeholder text, attached directly under the project.
 * Every tree operation it inherits throws NotImplementedException, so it never holds children or
 * takes part in visitor dispatch.
 */
using System;

namespace BelviVel
{
    [Serializable()]
    public class EldalorDocProjectSettings : EldalorDocBase, IHasFont
    {
        private const String DEFAULT_FONT_VALUE = "Verdana";

        public String Font { get; set; }
        public String PlaceholderSiteText { get; set; }
        public int LabelFontSize { get; set; }

        /// <summary>
        /// The project passed in becomes Parent, which Project later casts back.
        /// </summary>
        public EldalorDocProjectSettings(EldalorDocProject project) : base(String.Empty, project)
        {
            Font = DEFAULT_FONT_VALUE;
            PlaceholderSiteText = EldalorNavDocDefaultValues.placeholderText;
            // Replaces the four-character text \r\n in the default value with an actual carriage
            // return and line feed, so a default stored on one line displays as several.
            PlaceholderSiteText = PlaceholderSiteText.Replace("\\r\\n", "\r\n");
        }

        public override EldalorDocProject Project
        {
            get
            {
                // Returns null if the parent is not a EldalorDocProject.
                return Parent as EldalorDocProject;
            }
        }

        public override void Add(EldalorDocBase eldalorDoc)
        {
            throw new NotImplementedException();
        }

        public override void InsertAt(int index, EldalorDocBase eldalorDoc)
        {
            throw new NotImplementedException();
        }
        public override void Remove(EldalorDocBase eldalorDoc)
        {
            throw new NotImplementedException();
        }
        public override void RemoveByGuid(Guid guid)
        {
            throw new NotImplementedException();
        }
        public override EldalorDocBase FindByGuid(Guid guid)
        {
            throw new NotImplementedException();
        }
        public override EldalorDocBase FindByName(String name)
        {
            throw new NotImplementedException();
        }
        public override EldalorDocBase CreateChild(String name)
        {
            throw new NotImplementedException();
        }
        public override EldalorDocBase CreateChild(String ctrlXmlToken, String name)
        {
            throw new NotImplementedException();
        }
        public override R Accept<R>(EldalorDocVisitor<R> visitor)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Like the other members here, this throws instead of returning a position.
        /// </summary>
        public override int GetPosition()
        {
            throw new NotImplementedException();
        }
    }
}
