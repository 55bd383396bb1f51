/*
 * Edits which weather values a project document shows, in what order and under which display
 * names. OnInit creates one setting control for each configured value type, and every request
 * reads a WeatherOperation from the session; that operation is created on the first request from
 * the project's weather values. RefreshWeatherValues rebuilds the placeholder: values present in
 * the working element come first, numbered in document order, and the other controls follow as
 * unselected. Saving copies the edited names back into the working element before the operation is
 * applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelviVel;

namespace EldalorLotseProjekt.Controls.Weather
{
    public class WeatherUC : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Label Label_active;
        protected System.Web.UI.WebControls.Label Label_function;
        protected System.Web.UI.WebControls.Label Label_defaultName;
        protected System.Web.UI.WebControls.Label Label_position;
        protected System.Web.UI.WebControls.PlaceHolder PlaceHolder_WeatherValues;
        protected System.Web.UI.WebControls.Button Btn_Reset;
        protected SaveButtonUC SaveButtonUC;

        /// <summary>
        /// Filled in OnInit with one control per configured value type, in configuration order, and
        /// never changed afterwards.
        /// </summary>
        private ICollection<WeatherValueSettingUC> cWeatherValueSettingUCs;
        private App_Code.Project.Model.DocProject docProject;
        private EldalorDocWeatherValues cWeatherValues;
        private WeatherOperation cWeatherOperation;

        /// <summary>
        /// Constructor
        /// </summary>
        public WeatherUC()
        {

        }

        /// <summary>
        /// Cast of the hosting page. OnPreRender uses it to set the header and the toolbar buttons.
        /// </summary>
        public FloorPlan FloorPlanPage { get { return Page as FloorPlan; } }

        /// <summary>
        /// The setting controls are created in OnInit on every request, before state is loaded, so
        /// that their IDs and events match those of the earlier request.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            if (this.cWeatherValueSettingUCs == null)
            {
                this.cWeatherValueSettingUCs = new List<WeatherValueSettingUC>();
            }

            IList<App_Code.Project.Model.DocWeatherValueConf> weatherValueConfigs = App_Code.Project.Model.DocWeatherValueConfs.Configurations;

            int index = 1;

            foreach (App_Code.Project.Model.DocWeatherValueConf weatherValueConfig in weatherValueConfigs)
            {
                // load user control
                WeatherValueSettingUC valueSettingUC = (WeatherValueSettingUC)LoadControl(WeatherValueSettingUC.VirtualPath);
                // IDs come from the configuration index. The third configuration, for example,
                // gets "W3" and its position list gets "Pos3", so the order of Configurations must
                // stay stable between requests.
                valueSettingUC.ID = "W" + index;
                valueSettingUC.PositionDropDownList.ID = "Pos" + index;
                valueSettingUC.LocalizedValueName = weatherValueConfig.Name;
                // A change of position in any control rebuilds the whole list.
                valueSettingUC.WeatherValueChanged += new EventHandler(WeatherValuesPosition_Changed);

                valueSettingUC.Name = weatherValueConfig.Name;
                valueSettingUC.DisplayName = weatherValueConfig.DefaultLabel;
                valueSettingUC.ValueType = weatherValueConfig.ValueType;

                cWeatherValueSettingUCs.Add(valueSettingUC);

                index++;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            docProject = SessionState2.GetProject();

            if (!IsPostBack)
            {
                if (docProject != null)
                {
                    // Only the first request creates a new operation. Postbacks keep working on
                    // the same one from the session, with its edits.
                    SessionState2.SetWeatherOperation(new WeatherOperation(docProject.WeatherValues));
                }
            }

            cWeatherOperation = SessionState2.GetWeatherOperation();

            // With no operation in the session, the placeholder is not filled during load.
            if (cWeatherOperation == null)
                return;

            RefreshWeatherValues();
        }

        protected void WeatherValuesPosition_Changed(object sender, EventArgs e)
        {
            RefreshWeatherValues();
        }

        protected void SaveButton_Click(object sender, EventArgs e)
        {
            // Copies the names from the controls into the working element first, so the validity
            // check and Apply both see them.
            UpdateWeatherValueNames();

            if (cWeatherOperation != null && cWeatherOperation.IsDataValid() && this.Page.IsValid)
            {
                cWeatherOperation.Executor.Apply(cWeatherOperation);

                // Points the operation at the working element read in the last refresh before
                // ApplyCopyMode is called.
                cWeatherOperation.Element = cWeatherValues;
                cWeatherOperation.ApplyCopyMode();
            }
        }

        protected void Btn_Reset_Click(object sender, EventArgs e)
        {
            // Reset only calls ApplyCopyMode. The refresh in OnPreRender then shows the result.
            if (cWeatherOperation != null)
                cWeatherOperation.ApplyCopyMode();
        }

        protected override void OnPreRender(EventArgs e)
        {
            FloorPlanPage.InfoText = StringResources.DefaultHeaderText();

            // Undo and redo are disabled and the insert link is hidden while this control is
            // shown.
            ButtonStyles.ApplyButtonKind(FloorPlanPage.RedoButton, ButtonStyles.ButtonCommand.RedoDisabled);
            ButtonStyles.ApplyButtonKind(FloorPlanPage.UndoButton, ButtonStyles.ButtonCommand.UndoDisabled);
            FloorPlanPage.InsertLinkButton.Visible = false;

            // Rebuilt again after the event handlers, so saving or resetting is reflected in what
            // is rendered.
            RefreshWeatherValues();

            foreach (WeatherValueSettingUC valueSettingUC in cWeatherValueSettingUCs)
            {
                // Flags each control whose display name fails the short name check.
                valueSettingUC.ShowError = !NameValidator.IsValidShortName(valueSettingUC.DisplayName);
            }

            base.OnPreRender(e);
        }

        #region HelperFunctions

        internal void RefreshWeatherValues()
        {
            // Yields null when there is no operation or the working element is not weather values,
            // and then nothing is rebuilt.
            cWeatherValues = cWeatherOperation != null ? cWeatherOperation.GetWorkingElement() as EldalorDocWeatherValues : null;

            if (cWeatherOperation == null || cWeatherValues == null)
                return;

            // A working copy, so that each matched control is removed and cannot be matched by a
            // second child of the same type.
            List<WeatherValueSettingUC> valueSettingUCs = new List<WeatherValueSettingUC>();
            valueSettingUCs.AddRange(this.cWeatherValueSettingUCs);


            PlaceHolder_WeatherValues.Controls.Clear();
            int position = 1;

            foreach (EldalorDocBase child in cWeatherValues.Children)
            {
                IEldalorDocWeatherValue weatherValue = child as IEldalorDocWeatherValue;

                // Each child is treated as a weather value. The child's type picks a control that
                // has not been placed yet.
                WeatherValueSettingUC matchingUC = GetWeatherValueSettingUC(weatherValue.ValueType, valueSettingUCs);

                if (matchingUC != null)
                {
                    valueSettingUCs.Remove(matchingUC);

                    // Positions count only matched children. If the document holds types C and A,
                    // with controls for A, B and C, then C gets "1", A gets "2", and B is appended
                    // below as unselected.
                    matchingUC.InitialPosition = position.ToString();
                    matchingUC.ValueSelected = true;
                    
                    matchingUC.DisplayName = weatherValue.Name;

                    // For value types starting with "Custom_", the configured default label
                    // replaces the name stored in the document.
                    if (matchingUC.ValueType.StartsWith("Custom_"))
                    {
                        IList<App_Code.Project.Model.DocWeatherValueConf> weatherValueConfigs = App_Code.Project.Model.DocWeatherValueConfs.Configurations;
                        App_Code.Project.Model.DocWeatherValueConf weatherValueConfig =
                            weatherValueConfigs.FirstOrDefault(e => e.ValueType == matchingUC.ValueType);
                        if (weatherValueConfig != null)
                        {
                            matchingUC.DisplayName = weatherValueConfig.DefaultLabel;
                        }
                    }

                    PlaceHolder_WeatherValues.Controls.Add(matchingUC);

                    position++;
                }
            }

            // Controls whose types are not in the document come after the selected ones, in
            // configuration order, and are marked unselected.
            foreach (WeatherValueSettingUC valueSettingUC in valueSettingUCs)
            {
                PlaceHolder_WeatherValues.Controls.Add(valueSettingUC);
                valueSettingUC.ValueSelected = false;
            }
        }


        /// <summary>
        /// Searches the full control collection in configuration order. With a null list it returns
        /// the first control of that type; otherwise only a control still in the list can match.
        /// </summary>
        private WeatherValueSettingUC GetWeatherValueSettingUC(string weatherValueType, List<WeatherValueSettingUC> valueSettingUCs)
        {
            foreach (WeatherValueSettingUC valueSettingUC in this.cWeatherValueSettingUCs)
            {
                if (valueSettingUCs == null)
                {
                    if (valueSettingUC.ValueType == weatherValueType)
                    {
                        return valueSettingUC;
                    }
                }
                else
                {
                    if (valueSettingUC.ValueType == weatherValueType && valueSettingUCs.Contains(valueSettingUC))
                    {
                        return valueSettingUC;
                    }
                }
            }

            return null;
        }

        private void UpdateWeatherValueNames()
        {
            // cWeatherValues is set by RefreshWeatherValues, so with no operation there is nothing
            // to update.
            if (cWeatherValues == null)
                return;
            foreach (EldalorDocBase child in cWeatherValues.Children)
            {
                IEldalorDocWeatherValue weatherValue = child as IEldalorDocWeatherValue;

                WeatherValueSettingUC matchingUC = GetWeatherValueSettingUC(weatherValue.ValueType, null);
                // A child with no control of its type keeps its current name.
                weatherValue.Name = matchingUC != null ? matchingUC.DisplayName : weatherValue.Name;
            }
        }

        #endregion

    }
}
