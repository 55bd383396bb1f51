using System;
using System.Collections.Generic;
using System.Linq;
using BelviVel;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Drawing;
using EldalorLotseProjekt.App_Code.BuildingStructure.Model;
using log4net;

/// <summary>
/// conveter from logic items to control items
/// </summary>
internal static class DropDownListExtensions
{
    private static readonly ILog m_Logger = LogManager.GetLogger(typeof(DropDownListExtensions));

    /// <summary>
    /// return true if the index is a real selection (not the default first item)
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static bool HasSelection(int value)
    {
        if (value > 0)
            return true;
        else
            return false;
    }

    /// <summary>
    /// empty dropDown list with default item
    /// </summary>
    /// <param name="ddl"></param>
    static internal void ClearItems(this DropDownList ddl)
    {
        ddl.Items.Clear();
        ddl.AddSimpleOption(StringResources.uj());
    }

    /// <summary>
    /// additional controls
    /// </summary>
    /// <param name="ddl"></param>
    /// <param name="text">text only value</param>
    static internal void AddOption(this DropDownList ddl, string text, string value)
    {
        if (!string.IsNullOrEmpty(text))
        {
            if (string.IsNullOrEmpty(value))
            {
                value = text;
            }
            ddl.Items.Add(new ListItem(text, value));
        }
    }

    /// <summary>
    /// used for selecting from choices of different user selection
    /// like a table where you can chose
    /// </summary>
    /// <param name="ddl"></param>
    /// <param name="text"></param>
    static internal void AddSimpleOption(this DropDownList ddl, string text)
    {
        if (!string.IsNullOrEmpty(text))
        {
            AddOption(ddl, text, text);
        }
    }

    /// <summary>
    /// Produces a leading default item and then "1" to num. For num 3 that is default, 1, 2, 3.
    /// With num 0 or less, only the default item is produced.
    /// </summary>
    public static ListItem[] CreateNumberItems(int num)
    {
        List<ListItem> list = new List<ListItem>();
        
        for (int i = 0; i < num; i++)
        {
            list.Add(new ListItem((i + 1) + "", (i + 1) + ""));
        }
        list.Insert(0, new ListItem(Settings.NumberListFirstItemText));
        return list.ToArray();
    }
    /// <summary>
    /// An unknown value selects the first item and still returns true. Only an empty list, or a
    /// failed reset that is logged, returns false.
    /// </summary>
    static internal bool SelectValue(this DropDownList ddl, string val)
    {
        if (ddl.Items.Count == 0)
        {
            return false;
        }
        if (ddl.Items.FindByValue(val) != null)
        {
            ddl.SelectedValue = val;
        }
        else
        {
            try
            {
                ddl.SelectedIndex = 0;      // or default(first) choice
            }
            catch (Exception)
            {
                m_Logger.Warn("Exeption: DropDownList Index wrong" +
                    "\n Value: " + val +
                    "\n GUI Element:" + ddl.GetType().ToString());
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// A null or empty list leaves the current items untouched. FillFromArray itself clears first.
    /// </summary>
    static internal void FillFromList(this DropDownList ddl, List<ListItem> list)
    {
        if (list != null && list.Count > 0)
        {
            ddl.FillFromArray(list.ToArray());
        }
    }

    /// <summary>
    /// Clears first and puts the default item at index 0, then appends the given items after it.
    /// </summary>
    static internal void FillFromArray(this DropDownList ddl, ListItem[] arrayList)
    {
        ddl.ClearItems();
        if (arrayList != null && arrayList.Length > 0)
        {
            ddl.Items.AddRange(arrayList);
        }
    }


    /// <summary>
    /// extension method: convert selection to controll item
    /// </summary>
    /// <param name="ddl"></param>
    /// <param name="doc"></param>
    /// <returns></returns>
    static internal DocBuilding GetSelectedBuilding(this DropDownList ddl, EldalorDocProject doc)
    {
        return FindSelectedDoc(doc, ddl) as DocBuilding;
    }

    static internal DocLevel GetSelectedLevel(this DropDownList ddl, DocBuilding building)
    {
        return FindSelectedDoc(building, ddl) as DocLevel;
    }

    static internal DocRoom GetSelectedRoom(this DropDownList ddl, DocLevel lvl)
    {
        return FindSelectedDoc(lvl, ddl) as DocRoom;
    }
    static internal DocControlGroup GetSelectedControlGroup(this DropDownList ddl, DocRoom room)
    {
        return FindSelectedDoc(room, ddl) as DocControlGroup;
    }

    #region Low Level
    /// <summary>
    /// selected number of the dropdown list, 0 if nothing selected
    /// </summary>
    /// <param name="ddl"></param>
    static internal int GetSelectedNumber (DropDownList ddl)
    {
        //reset color
        ddl.ForeColor = Color.Black;

        // default
        int value = 0;

        //save state
        if (HasSelection(ddl.SelectedIndex))
        {
            int.TryParse(ddl.SelectedValue, out value);
        }
        return value;
    }


   
    /// <summary>
    /// set ddl entries stored when object from file
    /// </summary>
    /// <param name="ddl"></param>
    static internal void FillFromContainer(this DropDownList ddl, EldalorDocBase pContainer)
    {
        EldalorDocContainer container = pContainer as EldalorDocContainer;

        //reset color
        ddl.ForeColor = Color.Black;

        //empty
        ddl.ClearItems();
        ddl.Enabled = false;

        //add status from doc instance
        if (container != null)
        {
            foreach (EldalorDocBase item in container.Children)
            {
                ddl.AddOption(item.Name, item.StrGUID);
            }
            ddl.Enabled = true;
            return;     //default
        }
        ddl.ForeColor = Color.Gray;

    }

    /// <summary>
    /// set ddl entries stored when object from file with preselection
    /// </summary>
    /// <param name="ddl"></param>
    static internal void FillNumbered(this DropDownList ddl, EldalorDocBase pContainer, bool addLastPlaceHolder)
    {
        EldalorDocContainer container = pContainer as EldalorDocContainer;

        //reset color
        ddl.ForeColor = Color.Black;

        //empty
        ddl.Items.Clear();
        ddl.Enabled = false;

        int childNum = 0;

        //add status from doc instance
        if (container != null)
        {
            childNum = container.Children.Count;
            if (addLastPlaceHolder)
            {
                childNum++;
            }
            //add item to dropdown 
            ddl.Items.AddRange(CreateNumberItems(childNum));
            ddl.Enabled = true;
            return;     //ok
        }
        //add item to dropdown 
        ddl.Items.AddRange(CreateNumberItems(childNum));
        ddl.ForeColor = Color.Gray;
    }
    
    
    /// <summary>
    /// The selected value must be a GUID string, as set by FillFromContainer. Otherwise the Guid
    /// constructor throws. Returns null if nothing is selected or there is no container.
    /// </summary>
    static internal EldalorDocBase FindSelectedDoc(EldalorDocBase container, DropDownList ddl)
    {
        EldalorDocBase retValue = null;

        //reset color
        ddl.ForeColor = Color.Black;

        //query
        if (HasSelection(ddl.SelectedIndex) && container != null)
        {
            retValue = container.FindByGuid(new Guid(ddl.SelectedValue));
        }
        return retValue;
    }
    #endregion
}
