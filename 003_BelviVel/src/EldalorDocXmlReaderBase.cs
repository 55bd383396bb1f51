using System;
using System.Xml;
using System.Xml.Schema;
using log4net;

namespace BelviVel
{
    /// <summary>
    /// Shared state of the project file readers: the file, reader settings that validate against
    /// the project schema, and the project being filled.
    /// </summary>
    public abstract class EldalorDocXmlReaderBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(EldalorDocXmlReaderBase));

        protected XmlReader m_xmlReader;
        protected string m_filePath;
        protected XmlReaderSettings m_xmlReaderSettings;
        protected EldalorDocProject m_docProject;

        public Exception ReadException { get; protected set; }

        /// <summary>
        /// A schema that cannot be loaded is kept in ReadException instead of being thrown.
        /// Validation errors throw while reading.
        /// </summary>
        protected EldalorDocXmlReaderBase(string xsdSchemaPath, string filePath)
        {
            m_filePath = filePath;
            m_xmlReaderSettings = new XmlReaderSettings();
            m_xmlReaderSettings.ValidationType = ValidationType.Schema;
            try
            {
                m_xmlReaderSettings.Schemas.Add(null, xsdSchemaPath);
            }
            catch (Exception ex)
            {
                log.Error("Could not load xml-schema " + xsdSchemaPath, ex);
                ReadException = ex;
            }
        }

        /// <summary>
        /// Traces the node the reader stands on.
        /// </summary>
        protected void ShowXml()
        {
            if (log.IsDebugEnabled)
            {
                log.Debug(m_xmlReader.NodeType + " " + m_xmlReader.Name);
            }
        }

        /// <summary>
        /// Builds the project info from the attributes of the current ProjectInfo element.
        /// </summary>
        protected EldalorDocProjectInfo SettingProjectInfo()
        {
            EldalorDocProjectInfo info = new EldalorDocProjectInfo();
            info.Name = m_xmlReader.GetAttribute("ProjectName");
            info.Author = m_xmlReader.GetAttribute("Author");
            info.CreationDate = m_xmlReader.GetAttribute("CreationDate");
            info.RevisionDate = m_xmlReader.GetAttribute("RevisionDate");
            return info;
        }
    }
}
