using EldalorLotseProjekt.App_Code.Project.Model;
using BelviVel;
using System.Collections.Generic;
using System;

/// <summary>
/// Der SceneConfigEditor bearbeitet die Verbindungskonfigurationen und die zugehörigen Steuerelemente eines Projekts.
/// Bearbeitet wird eine Arbeitskopie, die erst beim Speichern in das Projekt übernommen wird.
/// </summary>
/// <typeparam name="TContainer">Der generische EldalorDocContainer Typ welcher die Steuerelemente beinhaltet.</typeparam>
/// <typeparam name="TControl">Der generische Typ der einzelnen Steuerelemente welche an eine Konfiguration gebunden sind.</typeparam>
/// <typeparam name="TConf">Der generische EldalorDocGenericConnectionChannelConf Typ welcher einer einzelnen Konfiguration entspricht.</typeparam>
internal sealed class SceneConfigEditor<TContainer, TControl, TConf> : CopyOperation where TControl : EldalorDocControl, new() where TContainer : EldalorDocContainer, IEnumerable<TControl> where TConf : EldalorDocGenericConnectionChannelConf, new()
{
    /// <summary>
    /// Name der Eigenschaft welches den EldalorDocGenericConnectionChannelConfs Container im Projekt repräsentiert.
    /// </summary>
    private string m_ConfsPropertyName;
    /// <summary>
    /// Name der Eigenschaft welches den generischen Steuerelement-Container im Projekt repräsentiert.
    /// </summary>
    private string m_ItemContainerPropertyName;

    /// <summary>
    /// Working copies edited by the Add, Remove and Rename methods. They stay null until a working
    /// copy is made for a project.
    /// </summary>
    private EldalorDocGenericConnectionChannelConfs m_Confs;
    private TContainer m_Items;

    /// <summary>
    /// Standardkonstruktor dem die entsprechenden Eigenschaftsnamen im Projekt übergeben werden.
    /// Auf dessen Eigenschaften per Reflection zu gegriffen und manipuliert wird.
    /// </summary>
    /// <param name="PrCurrentProject">das aktuelle Projekt.</param>
    /// <param name="confsPropertyName">der Name der Eigenschaft welche sich auf die zu benutzenden Konfigurationen im aktuellen Projekt bezieht.</param>
    /// <param name="itemContainerPropertyName">der Name der Eigenschaft welche sich auf den zu benutzenden Steuerelement-Container im aktuellen Projekt bezieht.</param>
    public SceneConfigEditor(EldalorDocProject PrCurrentProject, string confsPropertyName, string itemContainerPropertyName) : base(CopyOperation.EditMode.Pause)
    {
        // Both names must be public properties of the project's runtime type. If one is missing,
        // GetProperty returns null and the next reflective access throws.
        m_ConfsPropertyName = confsPropertyName;
        m_ItemContainerPropertyName = itemContainerPropertyName;

        // Without a project no working copy is made, so the pending copies stay null.
        if (null != PrCurrentProject)
        {
            CurrentProject = PrCurrentProject;
            ApplyCopyMode();
        }
    }

    /// <summary>
    /// Ermittelt per Reflection die im Projekt befindlichen Konfigurationen.
    /// </summary>
    /// <returns>Die Konfigurationen im Projekt oder null.</returns>
    public EldalorDocGenericConnectionChannelConfs GetConnectionConfigs()
    {

        EldalorDocGenericConnectionChannelConfs mConfsItem = null;

        if (null != CurrentProject)
        {
            Type oProjType = CurrentProject.GetType();
            System.Reflection.PropertyInfo prinfo = oProjType.GetProperty(m_ConfsPropertyName);
            // If the property holds an object of another type, "as" yields null.
            mConfsItem = prinfo.GetValue(CurrentProject, null) as EldalorDocGenericConnectionChannelConfs;
        }

        return mConfsItem;
    }

    /// <summary>
    /// Setzt mittels Reflection die übergebenen Konfigurationen im Projekt.
    /// </summary>
    /// <param name="gcccs"></param>
    public void SetConnectionConfigs(EldalorDocGenericConnectionChannelConfs gcccs)
    {
        if (null != CurrentProject)
        {
            Type oProjType = CurrentProject.GetType();
            System.Reflection.PropertyInfo prinfo = oProjType.GetProperty(m_ConfsPropertyName);
            prinfo.SetValue(CurrentProject, gcccs, null);
        }
    }

    /// <summary>
    /// Ermittelt die zwischengespeicherten Konfigurationen.
    /// </summary>
    /// <returns>Die gespeicherten Konfigurationen.</returns>
    public EldalorDocGenericConnectionChannelConfs GetPendingConnectionConfigs()
    {
        return m_Confs;
    }

    /// <summary>
    /// Weist die zwischengespeicherten Konfigurationen zu.
    /// </summary>
    /// <param name="confs"></param>
    public void SetPendingConnectionConfigs(EldalorDocGenericConnectionChannelConfs confs)
    {
        m_Confs = confs;
    }

    /// <summary>
    /// Ermittelt per Reflection den im Projekt befindlichen Steuerelement-Container.
    /// </summary>
    /// <returns>Der Container im Projekt oder null.</returns>
    public TContainer GetContainer()
    {
        TContainer itemContainer = null;
        if (null != CurrentProject)
        {
            Type oProjType = CurrentProject.GetType();
            System.Reflection.PropertyInfo prinfo = oProjType.GetProperty(m_ItemContainerPropertyName);
            itemContainer = prinfo.GetValue(CurrentProject, null) as TContainer;
        }
        return itemContainer;
    }

    /// <summary>
    /// Setzt mittels Reflection den übergebenen Steuerelement-Container im Projekt.
    /// </summary>
    /// <param name="itemContainer"></param>
    public void SetContainer(TContainer itemContainer)
    {
        if (null != CurrentProject)
        {
            Type oProjType = CurrentProject.GetType();
            System.Reflection.PropertyInfo prinfo = oProjType.GetProperty(m_ItemContainerPropertyName);
            prinfo.SetValue(CurrentProject, itemContainer, null);
        }
    }

    /// <summary>
    /// Ermittelt den zwischengespeicherten Steuerelement-Container.
    /// </summary>
    /// <returns>Der gespeicherte Container.</returns>
    public TContainer GetPendingContainer()
    {
        return m_Items;
    }

    /// <summary>
    /// Weist den zwischengespeicherten Steuerelement-Container zu.
    /// </summary>
    /// <param name="itemContainer"></param>
    public void SetPendingContainer(TContainer itemContainer)
    {
        m_Items = itemContainer;
    }

    /// <summary>
    /// Kopiert die aktuell im Projekt befindlichen Konfigurationen und den Steuerelement-Container
    /// in die entsprechenden Zwischenspeicher.
    /// </summary>
    protected override void CreateDeepWorkingCopy()
    {
        // Each original must be non-null. Each clone gets the original's Parent, so it sits at the
        // same place in the tree as the object it replaces.
        SetPendingConnectionConfigs(GetConnectionConfigs().DeepClone() as EldalorDocGenericConnectionChannelConfs);
        GetPendingConnectionConfigs().Parent = GetConnectionConfigs().Parent;
        SetPendingContainer(GetContainer().DeepClone() as TContainer);
        GetPendingContainer().Parent = GetContainer().Parent;
    }

    /// <summary>
    /// Überprüft die interne Datenmodell auf Fehleingaben.
    /// </summary>
    /// <returns></returns>
    public override bool IsDataValid()
    {
        // Valid only if the project, both live objects and both pending copies exist, and every
        // pending configuration name is a valid short name. The first bad name stops the check.
        bool valid = (null != CurrentProject) &&
                   ((DocProject)CurrentProject != null) &&
                   (null != GetConnectionConfigs()) &&
                   (null != GetPendingConnectionConfigs()) &&
                   (null != GetContainer()) &&
                   (null != GetPendingContainer());

        if (valid == true)
        {
            foreach (var currentConf in GetPendingConnectionConfigs().Children)
            {
                if (NameValidator.IsValidShortName(currentConf.Name) == false)
                {

                    valid = false;
                    break;
                }
            }
        }

        return valid;
    }

    /// <summary>
    /// Legt eine neue Konfiguration mit den angegebenen Parmeter an.
    /// </summary>
    /// <param name="label"></param>
    /// <param name="kommunikationsAdresse"></param>
    public void ActivateConfiguration(string label, string kommunikationsAdresse)
    {
        // The configuration and its control are added only to the pending copies. The same
        // connection can be added more than once.
        TConf genericConfs = new TConf();
        genericConfs.Name = label;
        genericConfs.Connection = kommunikationsAdresse;

        GetPendingConnectionConfigs().Add(genericConfs);

        TControl genericItem = new TControl();
        // The lookup searches the live project container, not the pending copy. A control that is
        // already saved therefore keeps its name.
        string existingName = FindControlName(genericConfs.Connection);
        if (existingName != null)
        {
            label = existingName;
        }
        genericItem.Name = label;

        genericItem.ConnectionName = genericConfs.Connection;
        GetPendingContainer().Add(genericItem);

    }

    /// <summary>
    /// Überprüft ob eine Connection schon bekannt ist.
    /// </summary>
    /// <param name="kommunikationsAdresse">Die zu überprüfende Connection</param>
    /// <returns>Ist die Connection schon bekannt wird der Name dieser zurück geben. Wenn nicht wird null zurück gegeben</returns>
    public string FindControlName(string kommunikationsAdresse)
    {
        // Returns the name of the first control with the same connection, compared as an exact
        // string match, or null if none matches.
        string name = null;

        foreach (TControl currentItem in GetContainer())
        {
            EldalorDocControl control = currentItem as EldalorDocControl;
            if (control.ConnectionName == kommunikationsAdresse)
            {
                name = currentItem.Name;
                break;
            }
        }

        return name;
    }

    /// <summary>
    /// Löscht die Konfiguration und das entsprechende Steuerelement
    /// </summary>
    /// <param name="kommunikationsAdresse"></param>
    public void DeactivateConfiguration(string kommunikationsAdresse)
    {
        TConf currentConfs = null;
        TControl currentItem = null;
        // Only a pair is removed. If just the configuration or just the control is found, both
        // lists stay unchanged.
        if (TryFindConnection(kommunikationsAdresse, out currentConfs, out currentItem) == true)
        {
            GetPendingConnectionConfigs().Remove(currentConfs);
            GetPendingContainer().Remove(currentItem);
        }
    }

    /// <summary>
    /// Benennt die Konfiguration und das Steuerelement um
    /// </summary>
    /// <param name="kommunikationsAdresse"></param>
    /// <param name="name"></param>
    public void ChangeConfigurationName(string kommunikationsAdresse, string name)
    {
        TConf currentConfs = null;
        TControl currentItem = null;
        if (TryFindConnection(kommunikationsAdresse, out currentConfs, out currentItem) == true)
        {
            // The configuration is always renamed. The control is renamed only if its connection
            // is not yet in the live container, so controls already saved keep their names.
            currentConfs.Name = name;
            if (IsConnectionUnused(currentItem.ConnectionName) == true)
            {
                currentItem.Name = name;
            }
        }
    }

    /// <summary>
    /// lädt die Konfiguration und das zugehörige Steuerelement falls sie vorhanden sind.
    /// </summary>
    /// <param name="kommunikationsAdresse"></param>
    /// <param name="currentConfs"></param>
    /// <param name="currentItem"></param>
    /// <returns></returns>
    private bool TryFindConnection(String kommunikationsAdresse, out TConf currentConfs, out TControl currentItem)
    {
        // Only the first match in each pending list is used, and both must be found for true.
        currentConfs = default(TConf);
        currentItem = default(TControl);
        foreach (TConf tempConfs in GetPendingConnectionConfigs())
        {
            if (tempConfs.Connection == kommunikationsAdresse)
            {
                currentConfs = tempConfs;
                break;
            }
        }
        foreach (TControl tempItem in GetPendingContainer())
        {
            if (tempItem.ConnectionName == kommunikationsAdresse)
            {
                currentItem = tempItem;
                break;
            }
        }
        return (currentConfs != null && currentItem != null);
    }

    /// <summary>
    /// Speichert die Konfigurationen und den Steuerelement-Container im Projekt.
    /// </summary>
    public void UpdateDocument()
    {
        // Invalid data is neither saved nor reported.
        if (IsDataValid() == true)
        {
            // The pending objects themselves become the project's objects, so a fresh working copy
            // is needed before further edits.
            SetConnectionConfigs(GetPendingConnectionConfigs());
            SetContainer(GetPendingContainer());

            // The flag is set so that SaveIfModified actually writes.
            CurrentProject.IsModified = true;
            ((DocProject)CurrentProject).SaveIfModified();

            //Sichergehen das der Zwischenspeicher deckungsgleich mit dem Projekt ist.
            ApplyCopyMode();
        }
    }

    /// <summary>
    /// Überprüft ob eine Connection im Container noch nicht vorhanden ist.
    /// </summary>
    /// <param name="kommunikationsAdresse"></param>
    /// <returns></returns>
    private bool IsConnectionUnused(string kommunikationsAdresse)
    {
        foreach (TControl tempItem in GetContainer())
        {
            if (tempItem.ConnectionName == kommunikationsAdresse)
            {
                return false;
            }
        }
        return true;
    }
}
