/*
 * Sets the style and enabled state of the open, close and save menu buttons from the type of the
 * current page and whether a project is open. The page checks run in a fixed order, and the first
 * match returns. A page of none of the listed types only gets Close enabled or disabled, and the
 * other buttons keep their earlier state.
 */
using System.Web.UI.WebControls;
using System.Web.UI;
using EldalorLotseProjekt;
using EldalorLotseProjekt.App_Code.Project.Model;

internal sealed class NavigationHighlighter
{
    /// <summary>
    /// CurrentProject may be null, meaning no project is open. A null page or any null button makes
    /// the call do nothing.
    /// </summary>
    public static void AddMenuComponent(Page ControlToBeChecked, DocProject CurrentProject, LinkButton OpenProjectButton, LinkButton CloseProjektButton, LinkButton SaveProjektButton)
    {
        //Prüfung ob alle gültige Controls übergeben wurden
        if (ControlToBeChecked == null || OpenProjectButton == null || CloseProjektButton == null || SaveProjektButton == null)
        {
            return;
        }

        //Button Funktionen einstellen
        CloseProjektButton.Enabled = (null != CurrentProject);

        //Typen der übergebenen Page bestimmen
        bool type_page = (null != ControlToBeChecked as _Default);
        bool type_floorplan = (null != ControlToBeChecked as FloorPlan);
        bool type_options = (null != ControlToBeChecked as Options);
        bool type_license = (null != ControlToBeChecked as License);
        bool type_appReg = (null != ControlToBeChecked as AppReg);
        bool type_error = (null != ControlToBeChecked as EldalorLotseProjekt.ErrorSites.Error);

        if (type_page == true)
        {
            ButtonStyles.SetLinkStylePrimary(OpenProjectButton);
            ButtonStyles.SetLinkStyleSecondary(CloseProjektButton);
            ButtonStyles.SetLinkStyleSecondary(SaveProjektButton);

            CloseProjektButton.Enabled = (null != CurrentProject);
            return;
        }

        if (type_floorplan == true)
        {
            ButtonStyles.SetLinkStyleSecondary(OpenProjectButton);
            ButtonStyles.SetLinkStylePrimary(CloseProjektButton);
            ButtonStyles.SetLinkStyleSecondary(SaveProjektButton);
            // On the floor plan, Open is disabled whatever CurrentProject is.
            OpenProjectButton.Enabled = false;
            return;
        }

        if (type_options == true)
        {
            ButtonStyles.SetLinkStyleSecondary(OpenProjectButton);
            ButtonStyles.SetLinkStyleSecondary(CloseProjektButton);
            ButtonStyles.SetLinkStylePrimary(SaveProjektButton);

            // Example: with no project open, Open is enabled; with one open, Open is disabled,
            // while Close keeps the state set at the top.
            OpenProjectButton.Enabled = (null == CurrentProject);
            return;
        }

        if (type_license == true || type_error == true)
        {
            OpenProjectButton.Enabled = false;
            CloseProjektButton.Enabled = false;
            SaveProjektButton.Enabled = false;
            return;
        }

        if (type_appReg == true)
        {
            // A locked application disables all three buttons. This check does not return, so the
            // project check below still runs, but that check only disables further and the result
            // stays all disabled.
            if (Global.EldalorNaviState == Global.ApplicationState.locked)
            {
                OpenProjectButton.Enabled = false;
                CloseProjektButton.Enabled = false;
                SaveProjektButton.Enabled = false;
            }

            if (CurrentProject != null)
            {
                OpenProjectButton.Enabled = false;
            }
            else
            {
                CloseProjektButton.Enabled = false;
            }
            return;
        }
    }
}
