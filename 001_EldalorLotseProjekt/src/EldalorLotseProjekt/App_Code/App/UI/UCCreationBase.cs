using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using EldalorLotseProjekt.App_Code.App.Controller;

namespace EldalorLotseProjekt.App_Code.App.UI
{
    /// <summary>
    /// Base for creation user controls hosted on the FloorPlan page; casting Page to FloorPlan
    /// fails on any other page.
    /// </summary>
    public class UCCreationBase : UserControl
    {

        /// <summary>
        /// Returns the value of the number of element dropdown list, if any.
        /// </summary>
        /// <value>The number ofelements.</value>
        public int NumberOfElement
        {
            // Returns 0 when the dropdown is absent or its value is not a number.
            get
            {
                int numberOfElements = 0;
                if (NumberOfElementDropDownList != null)
                {
                    try
                    {
                        numberOfElements = Convert.ToInt32(NumberOfElementDropDownList.SelectedValue);
                    }
                    catch (FormatException)
                    {
                        //we are ignoring this, as we don't need to do anything
                    }
                }
                return numberOfElements;
            }
        }

        public DropDownList NumberOfElementDropDownList
        {
            // Looked up on every access by walking up the control tree, so nothing is cached
            // across postbacks.
            get { return EldalorNaviPage.FindControlUpwards(this, Settings.NumberOfElementsListId) as DropDownList; }
        }

        /// <summary>
        /// Gets the WYSTI dropdownlist.
        /// </summary>
        /// <value>The WYSTI dropdown list.</value>
        public DropDownList WywtiDropDownList
        {
            get { return EldalorNaviPage.FindControlUpwards(this, Settings.WywtiListId) as DropDownList; }
        }

        public TreeView SelectedProjectTreeView
        {
            get
            {
                return ((FloorPlan)this.Page).ProjectTreeView;
            }
        }


        public String InfoText
        {
            set{((FloorPlan)this.Page).InfoText = value; }
        }

        /// <summary>
        /// Redirects to the default page when no project is in the session, because the controls
        /// cannot work without one.
        /// </summary>
        protected void BaseInit()
        {
            if (SessionState2.GetProject() == null)
            {
                // Some values of the session are null, redirect to default page.
                Response.Redirect(_Default.PageUrl);
            }
        }
    }
}
