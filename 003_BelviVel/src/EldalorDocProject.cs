/*
 * Serves as the root of the document tree: its Project is itself and its children are buildings.
 * The constructor creates the info, settings, sheet configuration and the time switch, chart,
 * store scene and weather collections with the project as parent, so each part can reach the root.
 * The Get methods parse a GUID string, search the children depth first and cast the hit to the
 * wanted type.
 */
using System;
using log4net;

namespace BelviVel
{
    [Serializable]
    public class EldalorDocProject : EldalorDocContainer
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(EldalorDocProject));

        private EldalorDocProjectInfo m_EldalorDocProjectInfo;

        private string m_EldalorProjectVersion = "1.2";
        


        /// <summary>
        /// Replaced by CreateSheetConfiguration, which also sets its Parent.
        /// </summary>
        public EldalorDocSheetConfiguration SheetConfiguartion { get; set; }
        public EldalorDocProjectInfo Info
        {
            get{ return m_EldalorDocProjectInfo; }
            // Assigning null throws, because the setter sets Parent on the new value; this link is
            // what lets EldalorDocProjectInfo.Project find the root.
            set
            {
                m_EldalorDocProjectInfo = value;
                m_EldalorDocProjectInfo.Parent = this;
            }
        }
        public EldalorDocProjectSettings Settings { get; set; }
        public EldalorDocTimeSwitchConfigurations TimeSwitchConfigurations { get; set; }
        public EldalorDocCsChartsConfigurations CsChartsConfigurations { get; set; }
        public EldalorDocStoreSceneConfigurations StoreSceneConfigurations { get; set; }
        public EldalorDocTimeSwitches TimeSwitches { get; set; }
        public EldalorDocCsCharts Charts { get; set; }
        public EldalorDocStoreScenes StoreScenes { get; set; }
        public EldalorDocWeatherValues WeatherValues { get; set; }

        /// <summary>
        /// Starts false; nothing in this class sets it to true.
        /// </summary>
        public bool IsModified { get; set; }

        public string Version
        {
            get
            {
                return m_EldalorProjectVersion;
            }
            set
            {
                m_EldalorProjectVersion = value;
            }
        }

        public EldalorDocProject(string name) : base(name,null)
        {
            Info = new EldalorDocProjectInfo();
            Settings = new EldalorDocProjectSettings(this);
            IsModified = false;
            // Called from the constructor, so an override of this virtual method runs before a
            // derived class's constructor body.
            CreateSheetConfiguration();
            TimeSwitchConfigurations = new EldalorDocTimeSwitchConfigurations(this);
            TimeSwitches = new EldalorDocTimeSwitches(this);
            CsChartsConfigurations = new EldalorDocCsChartsConfigurations(this);
            Charts = new EldalorDocCsCharts(string.Empty, this);
            StoreSceneConfigurations = new EldalorDocStoreSceneConfigurations(this);
            StoreScenes = new EldalorDocStoreScenes(this);
            WeatherValues = new EldalorDocWeatherValues(this);
        }
        
        /// <summary>
        /// Replaces any existing sheet configuration with a fresh one and returns it.
        /// </summary>
        public virtual EldalorDocSheetConfiguration CreateSheetConfiguration()
        {
            SheetConfiguartion = new EldalorDocSheetConfiguration();
            SheetConfiguartion.Parent = this;
            return SheetConfiguartion;
        }
        
        public override EldalorDocBase CreateChild(string name)
        {
            EldalorDocBuilding building = new EldalorDocBuilding(name, this);
            Add(building);
            return building;
        }
        


        public override R Accept<R>(EldalorDocVisitor<R> visitor)
        {
            return visitor.Visit(this);
        }

        public override EldalorDocProject Project => this;


        public EldalorDocBuilding GetBuilding(string id)
        {
            Guid guid = GetGuidFromString(id);
            // The as cast yields null both when nothing matches and when the match is of another
            // type.
            return GetEldalorDoc(guid, this) as EldalorDocBuilding; 
        }

        public EldalorDocLevel GetLevel(string id)
        {
            Guid guid = GetGuidFromString(id);
            return GetEldalorDoc(guid, this) as EldalorDocLevel;
        }

        public EldalorDocRoom GetRoom(string id)
        {
            Guid guid = GetGuidFromString(id);
            return GetEldalorDoc(guid, this) as EldalorDocRoom;
        }

        public EldalorDocControlGroup GetControlGroup(string id)
        {
            Guid guid = GetGuidFromString(id);
            return GetEldalorDoc(guid, this) as EldalorDocControlGroup;
        }

        public EldalorDocControl GetControl(string id)
        {
            Guid guid = GetGuidFromString(id);
            return GetEldalorDoc(guid, this) as EldalorDocControl;
        }

        /// <summary>
        /// Depth first: each child is compared before its own children are searched, so the first
        /// match in document order wins; null means the loop found no match under this container.
        /// </summary>
        public EldalorDocBase GetEldalorDoc(Guid guid, EldalorDocContainer eldalorDocContainer)
        {
            foreach (EldalorDocBase child in eldalorDocContainer.Children)
            {
                if (child.GUID == guid)
                {
                    return child;
                }

                EldalorDocBase result = GetEldalorDoc(guid, child as EldalorDocContainer);
                if (result != null)
                {
                    return result;
                }
            }

            return null;
        }

        public EldalorDocBase GetEldalorDocByGuid(string strGuid)
        {
            Guid guid = GetGuidFromString(strGuid);
            return GetEldalorDoc(guid, this);
        }

        /// <summary>
        /// new Guid throws FormatException for a malformed string and ArgumentNullException for
        /// null, so each Get method passes these exceptions to its caller.
        /// </summary>
        private Guid GetGuidFromString(string guid)
        {
            return new Guid(guid);
        }


    }
}
