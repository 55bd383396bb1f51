/*
 * Holds the project's weather values as a container of child controls. A child is created in one
 * of two ways: by picking one of three kinds from an enum, or from an XML token through the
 * control factory. Both ways pass the new child to Add before returning it. The container does not
 * keep a project of its own; it reaches the project through its parent.
 */
using System;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocWeatherValues : EldalorDocContainer
    {
        public const string s_PlaceholderPrefix = "placeholder";

        public EldalorDocWeatherValues()
        {
        }

        /// <summary>
        /// The container gets an empty name; only the parent distinguishes it.
        /// </summary>
        public EldalorDocWeatherValues(EldalorDocBase parent)
            : base("", parent)
        {
        }

        /// <summary>
        /// The upper-case members are aliases with the same numbers. INPUT_VALUE is 0 like
        /// eType_Analog, so either one selects the analog case in CreateChild.
        /// </summary>
        public enum eType
        {
            eType_Analog = 0,
            eType_Binary = 1,
            eType_Placeholder = 2,
            INPUT_VALUE = eType_Analog,
            OUTPUT_VALUE = eType_Binary,
            VIRT_OUTPUT = eType_Placeholder
        }

        /// <summary>
        /// A value outside the three named cases leaves child null, and that null is still passed
        /// to Add and returned.
        /// </summary>
        public EldalorDocBase CreateChild(string name, EldalorDocWeatherValues.eType type)
        {
            EldalorDocBase child = null;
            switch (type)
            {
                case EldalorDocWeatherValues.eType.eType_Binary:
                    {
                        child = new EldalorDocWeatherBinaryValue(name, this);
                        break;
                    }
                case EldalorDocWeatherValues.eType.eType_Analog:
                    {
                        child = new EldalorDocWeatherAnalogValue(name);
                        break;
                    }
                case EldalorDocWeatherValues.eType.eType_Placeholder:
                    {
                        child = new EldalorDocWeatherPlaceholder(name, this);
                        break;
                    }
            }
            this.Add(child);
            return child;
        }

        /// <summary>
        /// When the factory has no control for the token, child stays null and gets no name or
        /// parent, but it is still passed to Add and returned.
        /// </summary>
        public override EldalorDocBase CreateChild(string ctrlXmlToken, string name)
        {
            EldalorDocBase child = EldalorDocControlFactory.Instance.Create(ctrlXmlToken);
            if (child != null)
            {
                child.Name = name;
                child.Parent = this;
            }
            this.Add(child);

            return child;
        }

        /// <summary>
        /// Resolved through Parent each time it is read.
        /// </summary>
        public override EldalorDocProject Project
        {
            get
            {
                return Parent.Project;
            }
        }
    }
}
