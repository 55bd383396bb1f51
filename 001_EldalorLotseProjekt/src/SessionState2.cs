/*
 * Keeps the per-user editing state of the web application in the ASP.NET session: the selected
 * project and structure items, the cultures, page state, one undo history per editing area, the
 * export selection and status flags. Every accessor reads or writes HttpContext.Current.Session
 * directly, so it works only inside a request that has session state. Each setter and its getter
 * use the same key, and getters cast the stored object straight to the expected type: a missing
 * entry comes back as null, and an entry of another type throws InvalidCastException. The ResetFor
 * methods keep the selection levels consistent by deriving ancestors from the Parent chain and
 * clearing everything below the chosen item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using EldalorLotseProjekt.App_Code.Project.Model;
using EldalorLotseProjekt.App_Code.BuildingStructure.Model;
using BelviVel;
using System.Web.UI;
using System.Globalization;

//for sessions values
internal sealed class SessionState2
{
    #region Project Structure
    public static DocProject GetProject()
    {
        return (DocProject)HttpContext.Current.Session["Project"];
    }
    public static void SetProject(DocProject doc)
    {
        HttpContext.Current.Session["Project"] = doc;
    }

    /// <summary>
    /// Stored under its own key, so a template project can be held next to the current project
    /// without replacing it.
    /// </summary>
    public static DocProject GetTemplateProject()
    {
        return (DocProject)HttpContext.Current.Session[StringTable.ajh(-731828368)];
    }
    public static void SetTemplateProject(DocProject doc)
    {
        HttpContext.Current.Session[StringTable.ajh(-731828368)] = doc;
    }

    /// <summary>
    /// The selection levels below are normally written through the ResetFor methods, which keep
    /// them consistent with each other; writing one directly changes no other level.
    /// </summary>
    public static DocBuilding GetBuilding()
    {
        return (DocBuilding)HttpContext.Current.Session["Building"];
    }
    public static void SetBuilding(DocBuilding item)
    {
        HttpContext.Current.Session["Building"] = item;
    }

    public static DocLevel GetLevel()
    {
        return (DocLevel)HttpContext.Current.Session["Level"];
    }
    public static void SetLevel(DocLevel item)
    {
        HttpContext.Current.Session["Level"] = item;
    }

    public static DocRoom GetRoom()
    {
        return (DocRoom)HttpContext.Current.Session["Room"];
    }
    public static void SetRoom(DocRoom item)
    {
        HttpContext.Current.Session["Room"] = item;
    }

    public static DocControlGroup GetControlGroup()
    {
        return (DocControlGroup)HttpContext.Current.Session["Group"];
    }
    public static void SetControlGroup(DocControlGroup item)
    {
        HttpContext.Current.Session["Group"] = item;
    }

    public static EldalorDocControl GetControl()
    {
        return (EldalorDocControl)HttpContext.Current.Session["Control"];
    }
    public static void SetControl(EldalorDocControl item)
    {
        HttpContext.Current.Session["Control"] = item;
    }
    #endregion

    #region Window Frame
    /// <summary>
    /// Unboxing to int throws NullReferenceException when no frame size was ever stored; every
    /// ResetFor method and ResetAll store 0.
    /// </summary>
    public static int GetFrameSize()
    {
        return (int)HttpContext.Current.Session["DefaultAppFrameSize"];
    }
    public static void SetFrameSize(int size)
    {
        HttpContext.Current.Session["DefaultAppFrameSize"] = size;
    }
    #endregion

    #region Cultur Info
    /// <summary>
    /// from html parameter
    /// </summary>
    public static void SetCulture(CultureInfo cul)
    {
        HttpContext.Current.Session["CulturInfo"] = cul;
    }

    /// <summary>
    /// Both culture getters return null until a culture is stored under their key.
    /// </summary>
    public static CultureInfo GetCulture()
    {
        if (HttpContext.Current.Session["CulturInfo"] != null)
        {
            return (CultureInfo)HttpContext.Current.Session["CulturInfo"];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// from editor selection
    /// </summary>
    public static void SetUICulture(CultureInfo cul)
    {
        HttpContext.Current.Session["EditorCulturInfo"] = cul;
    }

    public static CultureInfo GetUICulture()
    {
        if (HttpContext.Current.Session["EditorCulturInfo"] != null)
        {
            return (CultureInfo)HttpContext.Current.Session["EditorCulturInfo"];
        }
        else
        {
            return null;
        }
    }
    #endregion

    #region Page State
    internal static void SetPreview(LiteralControl preview)
    {
        HttpContext.Current.Session[StringTable.ajh(-731828572)] = preview;
    }

    internal static LiteralControl GetPreview()
    {
        if (HttpContext.Current.Session[StringTable.ajh(-731828572)] != null)
        {
            return (LiteralControl)HttpContext.Current.Session[StringTable.ajh(-731828572)];
        }
        return null;
    }

    internal static void SetConnectionUsage(Dictionary<string, int> usage)
    {
        HttpContext.Current.Session[StringTable.ajh(-731828556)] = usage;
    }

    internal static Dictionary<string, int> GetConnectionUsage()
    {
        if (HttpContext.Current.Session[StringTable.ajh(-731828556)] != null)
        {
            return (Dictionary<string, int>)HttpContext.Current.Session[StringTable.ajh(-731828556)];
        }
        return null;
    }

    internal static void SetPageTimestamp(string timestamp)
    {
        HttpContext.Current.Session[StringTable.ajh(-731828645)] = timestamp;
    }

    internal static string GetPageTimestamp()
    {
        return (string)HttpContext.Current.Session[StringTable.ajh(-731828645)];
    }

    internal static void SetCurrentTab(EldalorLotseProjekt.FloorPlan.CurrentTab tab)
    {
        HttpContext.Current.Session[StringTable.ajh(-731828629)] = tab;
    }

    internal static EldalorLotseProjekt.FloorPlan.CurrentTab GetCurrentTab()
    {
        // Read as object first, because unboxing a missing entry straight to the enum would throw;
        // a missing tab yields CurrentTab.none instead.
        object tab = HttpContext.Current.Session[StringTable.ajh(-731828629)];
        if (tab == null)
        {
            return EldalorLotseProjekt.FloorPlan.CurrentTab.none;
        }
        return (EldalorLotseProjekt.FloorPlan.CurrentTab)tab;
    }

    internal static void SetUser(UserAccount user)
    {
        HttpContext.Current.Session[StringTable.ajh(-731828611)] = user;
    }

    internal static UserAccount GetUser()
    {
        // Returns null when no user has been stored in this session.
        return (UserAccount)HttpContext.Current.Session[StringTable.ajh(-731828611)];
    }

    internal static void SetDocPath(string path)
    {
        HttpContext.Current.Session[StringTable.ajh(-731828733)] = path;
    }

    internal static string GetDocPath()
    {
        return (string)HttpContext.Current.Session[StringTable.ajh(-731828733)];
    }
    #endregion

    #region History
    /// <summary>
    /// Each editing area has its own OperationHistory under a separate key, so undo and redo in one
    /// area never touch another; a getter returns null until a history is stored.
    /// </summary>
    internal static void SetStructureHistory(OperationHistory item)
    {
        HttpContext.Current.Session[StringTable.ajh(-731828694)] = item;
    }

    internal static OperationHistory GetStructureHistory()
    {
        return (OperationHistory)HttpContext.Current.Session[StringTable.ajh(-731828694)];
    }

    internal static void SetSheetConfigHistory(OperationHistory item)
    {
        HttpContext.Current.Session[StringTable.ajh(-731828685)] = item;
    }

    internal static OperationHistory GetSheetConfigHistory()
    {
        return (OperationHistory)HttpContext.Current.Session[StringTable.ajh(-731828685)];
    }

    internal static void SetTimeSwitchHistory(OperationHistory item)
    {
        HttpContext.Current.Session[StringTable.ajh(-731828782)] = item;
    }

    internal static OperationHistory GetTimeSwitchHistory()
    {
        return (OperationHistory)HttpContext.Current.Session[StringTable.ajh(-731828782)];
    }

    internal static void SetChartHistory(OperationHistory item)
    {
        HttpContext.Current.Session[StringTable.ajh(-731828739)] = item;
    }

    internal static OperationHistory GetChartHistory()
    {
        return (OperationHistory)HttpContext.Current.Session[StringTable.ajh(-731828739)];
    }

    internal static void SetStoreSceneHistory(OperationHistory item)
    {
        HttpContext.Current.Session[StringTable.ajh(-731828859)] = item;
    }

    internal static OperationHistory GetStoreSceneHistory()
    {
        return (OperationHistory)HttpContext.Current.Session[StringTable.ajh(-731828859)];
    }

    /// <summary>
    /// The clipboard state lives in the session, so it is kept across requests of the same user.
    /// </summary>
    internal static void SetClipboard(ClipboardState state)
    {
        HttpContext.Current.Session[StringTable.ajh(-731828805)] = state;
    }

    internal static ClipboardState GetClipboard()
    {
        return (ClipboardState)HttpContext.Current.Session[StringTable.ajh(-731828805)];
    }
    #endregion

    #region Export
    /// <summary>
    /// The export name and the export building, level and room use their own keys, so none of the
    /// ResetFor methods changes them.
    /// </summary>
    public static string GetExportName()
    {
        return (string)HttpContext.Current.Session[StringTable.ajh(-731828917)];
    }

    public static void SetExportName(string name)
    {
        HttpContext.Current.Session[StringTable.ajh(-731828917)] = name;
    }

    public static DocBuilding GetExportBuilding()
    {
        return (DocBuilding)HttpContext.Current.Session[StringTable.ajh(-731828900)];
    }

    public static void SetExportBuilding(DocBuilding item)
    {
        HttpContext.Current.Session[StringTable.ajh(-731828900)] = item;
    }

    public static DocLevel GetExportLevel()
    {
        return (DocLevel)HttpContext.Current.Session[StringTable.ajh(-731828895)];
    }

    public static void SetExportLevel(DocLevel item)
    {
        HttpContext.Current.Session[StringTable.ajh(-731828895)] = item;
    }

    public static DocRoom GetExportRoom()
    {
        return (DocRoom)HttpContext.Current.Session[StringTable.ajh(-731828879)];
    }

    public static void SetExportRoom(DocRoom item)
    {
        HttpContext.Current.Session[StringTable.ajh(-731828879)] = item;
    }
    #endregion

    #region Status
    /// <summary>
    /// The flags are stored as bool?; a missing entry reads as null, which callers can tell apart
    /// from false.
    /// </summary>
    public static bool? GetIsValid()
    {
        return (bool?)HttpContext.Current.Session[StringTable.ajh(-731828990)];
    }

    public static void SetIsValid(bool? value)
    {
        HttpContext.Current.Session[StringTable.ajh(-731828990)] = value;
    }

    public static bool? GetIsDirty()
    {
        return (bool?)HttpContext.Current.Session[StringTable.ajh(-731828972)];
    }

    public static void SetIsDirty(bool? value)
    {
        HttpContext.Current.Session[StringTable.ajh(-731828972)] = value;
    }

    /// <summary>
    /// ProjectExporter.Export stores the exception reported by the XML writer here; the value stays
    /// until another exception or null is set.
    /// </summary>
    public static Exception GetLastError()
    {
        return (Exception)HttpContext.Current.Session[StringTable.ajh(-731828929)];
    }

    public static void SetLastError(Exception ex)
    {
        HttpContext.Current.Session[StringTable.ajh(-731828929)] = ex;
    }

    public static bool? GetIsSaved()
    {
        return (bool?)HttpContext.Current.Session[StringTable.ajh(-731829053)];
    }

    public static void SetIsSaved(bool? value)
    {
        HttpContext.Current.Session[StringTable.ajh(-731829053)] = value;
    }

    /// <summary>
    /// The validated edit, the weather edit and the current operation are three separate entries,
    /// so setting one leaves the others in place.
    /// </summary>
    public static ValidatedOperation GetEditState()
    {
        return (ValidatedOperation)HttpContext.Current.Session[StringTable.ajh(-731829038)];
    }

    public static void SetEditState(ValidatedOperation op)
    {
        HttpContext.Current.Session[StringTable.ajh(-731829038)] = op;
    }

    public static WeatherOperation GetWeatherOperation()
    {
        return (WeatherOperation)HttpContext.Current.Session[StringTable.ajh(-731828998)];
    }

    public static void SetWeatherOperation(WeatherOperation op)
    {
        HttpContext.Current.Session[StringTable.ajh(-731828998)] = op;
    }

    public static EldalorDocOp GetCurrentOperation()
    {
        return (EldalorDocOp)HttpContext.Current.Session[StringTable.ajh(-731829114)];
    }

    public static void SetCurrentOperation(EldalorDocOp op)
    {
        HttpContext.Current.Session[StringTable.ajh(-731829114)] = op;
    }
    #endregion

    #region Selection
    /// <summary>
    /// doc project: resets the selection below the project
    /// </summary>
    /// <param name="doc"></param>
    public static void ResetForProject(DocProject doc)
    {
        // Clears all five selection levels below the project; the project entry itself is not
        // changed.
        SetBuilding(null);
        SetLevel(null);
        SetRoom(null);
        SetControlGroup(null);
        SetControl(null);

        // set frame size to default
        SetFrameSize(0);
    }

    /// <summary>
    /// doc building as selectedItem
    /// </summary>
    /// <param name="item"></param>
    public static void ResetForBuilding(DocBuilding item)
    {
        // Stores the building even when null and, having no parent to derive, only clears the
        // levels below it.
        SetBuilding(item);

        SetLevel(null);
        SetRoom(null);
        SetControlGroup(null);
        SetControl(null);

        // set frame size to default
        SetFrameSize(0);
    }

    // indirectly update parent items
    public static void ResetForLevel(DocLevel item)
    {
        // With a null level the stored building stays and only the level and everything below are
        // cleared.
        if (item != null)
        {
            SetBuilding(item.Parent as DocBuilding);
        }
        SetLevel(item);

        SetRoom(null);
        SetControlGroup(null);
        SetControl(null);

        // set frame size to default
        SetFrameSize(0);
    }

    // indirectly update parent items
    public static void ResetForRoom(DocRoom item)
    {
        // Precondition: the room's parent must be a DocLevel; otherwise the as cast stores null
        // and GetLevel().Parent throws NullReferenceException. The building is read back through
        // the level just stored.
        if (item != null)
        {
            SetLevel(item.Parent as DocLevel);
            SetBuilding(GetLevel().Parent as DocBuilding);
        }
        SetRoom(item);

        SetControlGroup(null);
        SetControl(null);

        // set frame size to default
        SetFrameSize(0);
    }

    /// <summary>
    /// set current selected control group
    /// </summary>
    /// <param name="item"></param>
    public static void ResetForControlGroup(DocControlGroup item)
    {
        // Derives room, level and building in that order from the Parent chain, with the same type
        // precondition as ResetForRoom at each step.
        if (item != null)
        {
            SetRoom(item.Parent as DocRoom);
            SetLevel(GetRoom().Parent as DocLevel);
            SetBuilding(GetLevel().Parent as DocBuilding);
        }
        SetControlGroup(item);

        SetControl(null);

        // set frame size to default
        SetFrameSize(0);
    }

    /// <summary>
    /// set current selected control
    /// </summary>
    /// <param name="item"></param>
    public static void ResetForControl(EldalorDocControl item)
    {
        // Walks up four steps, each reading back the value just stored: control c stores c.Parent
        // as group, then group.Parent as room, room.Parent as level and level.Parent as building.
        // A parent of the wrong type stores null and the next step throws NullReferenceException,
        // leaving the control and the levels above the failed step unchanged.
        if (item != null)
        {
            SetControlGroup(item.Parent as DocControlGroup);
            SetRoom(GetControlGroup().Parent as DocRoom);
            SetLevel(GetRoom().Parent as DocLevel);
            SetBuilding(GetLevel().Parent as DocBuilding);
        }
        SetControl(item);

        // set frame size to default
        SetFrameSize(0);
    }

    /// <summary>
    /// clears the whole selection
    /// </summary>
    public static void ResetAll()
    {
        // Clears the same keys as ResetForProject; the project, cultures, histories and export
        // selection are left as they are.
        SetBuilding(null);
        SetLevel(null);
        SetRoom(null);
        SetControlGroup(null);
        SetControl(null);

        // set frame size to default
        SetFrameSize(0);
    }
    #endregion
}
