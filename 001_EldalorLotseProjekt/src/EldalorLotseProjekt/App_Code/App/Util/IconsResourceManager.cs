using System;
using System.IO;
using System.Linq;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using System.Globalization;

namespace EldalorLotseProjekt.App_Code.App.Util
{
    /// <summary>
    /// Builds the symbol list items from a per-language Icons.xml, cached in static fields shared
    /// by all sessions.
    /// </summary>
    public class IconsResourceManager
    {
        public const String ICONS_FOLDER_PATH = "@sys/images/eldalor/icons/";

        private static ListItem[] _listItems;

        private static CultureInfo _culture;

        private static readonly object _syncRoot = new object();

        public static ListItem[] ListItems
        {
            get
            {
                lock (_syncRoot)
                {
                    // The cache is reused only while the session culture name matches the one it
                    // was built for; sessions with different languages take turns rebuilding it,
                    // one at a time, so none reads the items of another language.
                    if (_listItems != null && _culture.Name == SessionState2.GetCulture().Name)
                    {
                        return _listItems;
                    }

                    _culture = SessionState2.GetCulture();

                    // The language folder is the upper-cased two-letter ISO code, for example "DE"
                    // for de-DE.
                    string path = Path.Combine(AppPaths.ResourcesPath, _culture.TwoLetterISOLanguageName.ToUpper());
                    path = Path.Combine(path, "Icons.xml");

                    XDocument doc = XDocument.Load(path);
                    // Each item shows the symbol name and carries "@Symbol=" plus the file name as
                    // its value; a symbol without a name or file attribute throws.
                    _listItems = doc.Descendants("symbol")
                            .Select(e => new ListItem(e.Attribute("name").Value, "@Symbol=" + e.Attribute("file").Value))
                            .ToArray<System.Web.UI.WebControls.ListItem>();

                    return _listItems;
                }
            }
        }

    }
}
