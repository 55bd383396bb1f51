/*
 * Scans a project XML file only as far as its first ProjectInfo element and builds the project
 * info from that element, so the rest of the file is never read. The reader field, file path and
 * reader settings are inherited from the base class, which the constructor sets up with the schema
 * and file paths. SettingProjectInfo is called while the reader stands on the ProjectInfo element.
 * Any exception during the scan is stored in ReadException and logged, and the method returns
 * false.
 */
using System;
using System.Xml;
using System.Xml.Schema;

using log4net;


namespace BelviVel
{
    public class EldalorDocXmlProjectInfoReader : EldalorDocXmlReaderBase
    {
        private static readonly ILog logger = log4net.LogManager.GetLogger(typeof(EldalorDocXmlProjectInfoReader));
        public EldalorDocXmlProjectInfoReader(string xsdSchemaPath, string filePath)
            : base(xsdSchemaPath, filePath)
        {
        }

        public bool ReadProjectInfo(out EldalorDocProjectInfo prjInfo)
        {
            bool succ = true;
            prjInfo = null;
            bool techInfoRead = false;
            try
            {
                using (m_xmlReader = XmlReader.Create(m_filePath, m_xmlReaderSettings))
                {
                    // If the file has no ProjectInfo element, the loop runs to the end of the file
                    // and the method returns true with prjInfo still null.
                    while (techInfoRead == false && m_xmlReader.Read())
                    {
                        ShowXml();
                        switch (m_xmlReader.NodeType)
                        {
                            case XmlNodeType.Element:
                                if (m_xmlReader.Name.Equals("ProjectInfo"))
                                {
                                    prjInfo = SettingProjectInfo();
                                    techInfoRead = true;
                                }
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // prjInfo may be null or already set, depending on where the read failed, so
                // callers go by the return value.
                ReadException = e;
                logger.Warn("ProjektInfo konnte nicht gelesen werden", e);
                succ = false;
            }
            return succ;
        }
    }
}
