namespace EldalorLotseProjekt.Controls.PageRoom.ElementInfos
{
    using System;
    using System.Web.UI.WebControls;
    using BelviVel;

    /// <summary>
    /// A name row with the type of control to create, used to insert favourites. Index 0 of the
    /// type list means no type chosen.
    /// </summary>
    public class ControlInfosUC : ElementInfosUserControlUC
    {
        public static readonly string UC_PATH = "~/Controls/PageRoom/ElementInfos/ControlInfosUC.ascx";

        protected DropDownList Ddl_Type;

        public DropDownList TypeDropDownList
        {
            get
            {
                FillTypes();
                return Ddl_Type;
            }
        }

        public void ResetShowError()
        {
            NameLabelUC.ShowError = false;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            FillTypes();
        }

        /// <summary>
        /// Offers the XML names of the factory's control types; weather values are left out.
        /// </summary>
        private void FillTypes()
        {
            if (Ddl_Type.Items.Count > 0)
            {
                return;
            }
            DropDownListExtensions.ClearItems(Ddl_Type);
            foreach (string xmlName in EldalorDocControlFactory.Instance.ControlNames)
            {
                if (!(EldalorDocControlFactory.Instance.Create(xmlName) is IEldalorDocWeatherValue))
                {
                    DropDownListExtensions.AddSimpleOption(Ddl_Type, xmlName);
                }
            }
        }
    }
}
