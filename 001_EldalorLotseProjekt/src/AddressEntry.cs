/*
 * A CSV row for one group address that collects the names of the controls bound to it and the
 * functions they belong to, and shows both in Name. AddEldalorDocControl is called once per
 * control, and the two HashSets drop repeats. Name sorts and joins the sets again on every read,
 * so controls can be added in any order before ToCsvLine reads Name.
 */
using System.Collections.Generic;
using EldalorLotseProjekt.App_Code.EtsExport.Model;
using EldalorLotseProjekt.App_Code.Project.Model;
using BelviVel;

/// <summary>
/// Zeilenobjekt welcher im der CSV-Datei repräsentiert wird.
/// </summary>
internal sealed class AddressEntry : CsvRow
{
    private string m_NamePrefix;
    public string GetNamePrefix()
    {
        return m_NamePrefix;
    }
    public void SetNamePrefix(string prefix)
    {
        m_NamePrefix = prefix;
    }

    /// <summary>
    /// Example: with prefix "EG", functions {"Licht","Bad"} and controls {"Spot"}, the result is
    /// "EG:Bad+Licht - Spot: DPT 0: ". With the default empty prefix and nothing added, it is ": -
    /// : DPT 0: ".
    /// </summary>
    public override string Name
    {
        get
        {
            string name = GetNamePrefix() + ":";
            name += JoinSorted(functionNames) +" - "+ JoinSorted(controlNames);
            name += ": DPT " + "0" + ": ";

            return name;
        }
    }

    private HashSet<string> controlNames = new HashSet<string>();
    private HashSet<string> functionNames = new HashSet<string>();

    public AddressEntry(string pname, string pfunktion) : base(pname, pfunktion)
    {
        SetNamePrefix(string.Empty);
    }

    /// <summary>
    /// Copies the set into a list so it can be sorted with the default string comparer, then joins
    /// the names with "+". An empty set gives the empty string, and a single name is returned
    /// alone.
    /// </summary>
    private string JoinSorted(HashSet<string> values)
    {
        string retVal = string.Empty;
        List<string> names = new List<string>();

        foreach (string name in values)
        {
            names.Add(name);
        }

        names.Sort();

        if (names.Count > 0)
        {
            retVal = names[0];
        }

        if (names.Count > 1)
        {
            for (int i = 1; i < names.Count; i++)
            {
                retVal += "+" + names[i];
            }
        }
        return retVal;
    }

    /// <summary>
    /// Erzeugt Zeilenstring welcher später in der Datei einkopiert wird.
    /// </summary>
    /// <returns>Der Zeilenkopiestring</returns>
    internal override string ToCsvLine()
    {
        return ":" + GetAddress() + ":" + GetAddress() + "\",\"" + Name + "\",\"" + GetAddress() + "\",\"" + CsvRow.PadNumber(GetGroupAddress()) + "\",\"" + GetSubGroupAddress() + "\",\"" + GetLocalizedInitialValue() + "\",\"";
    }

    /// <summary>
    /// The control's name is always added. The function is a fixed StringResources text when the
    /// parent is one of the listed containers; otherwise it is the grandparent's name, which needs
    /// both Parent and Parent.Parent to be set.
    /// </summary>
    internal void AddEldalorDocControl(EldalorDocBase control)
    {
        controlNames.Add(control.Name);

        string function = string.Empty;
        if (control.Parent is DocFavourites)
        {
            function = StringResources.ya();
        }
        else if (control.Parent is EldalorDocCsChartsConfigurations)
        {
            function = StringResources.wi();
        }
        else if (control.Parent is EldalorDocCsCharts)
        {
            function = StringResources.wj();
        }
        else if (control.Parent is EldalorDocStoreScenes)
        {
            function = StringResources.aep();
        }
        else if (control.Parent is EldalorDocWeatherValues)
        {
            function = StringResources.aga();
        }
        else
        {
            function = control.Parent.Parent.Name;
        }
        functionNames.Add(function);
    }
}
