/*
 * Lets a user switch one weather value on or off inside the weather-values document held by the
 * session's weather operation, and choose where that value sits among the document's children.
 * Page_Load fetches the working document. The checkbox and dropdown handlers create, remove or
 * reinsert the child whose ValueType matches this control's, then raise WeatherValueChanged.
 * OnPreRender fetches the working element again, rebuilds the position list, and sets the enabled
 * state and colours. InitialPosition carries the position to select from the handlers into
 * prerender.
 */
using System;
using System.Drawing;
using System.Web.UI.WebControls;
using EldalorLotseProjekt.App_Code;
using BelviVel;
using System.Web.UI;
using EldalorLotseProjekt.App_Code.App.Controller;
using EldalorLotseProjekt.App_Code.Project.Model;

namespace EldalorLotseProjekt.Controls.Weather
{
    public partial class WeatherValueSettingUC : System.Web.UI.UserControl
    {

        EldalorDocWeatherValues docWeatherValues;
        /// <summary>
        /// Backing delegate for WeatherValueChanged; both handlers invoke it only after the
        /// document has been changed.
        /// </summary>
        EventHandler _weatherValueChanged;

        private WeatherOperation acControl;
        
		internal static string VirtualPath = StringTable.ajh(-731834001);

        public event EventHandler WeatherValueChanged
        {
            add { _weatherValueChanged += value; }
            remove { _weatherValueChanged -= value; }
        }

        /// <summary>
        /// Position text that prerender selects in the dropdown; the handlers set it to the child
        /// count or to the placeholder string.
        /// </summary>
        public string InitialPosition { get; set; }

        public bool ShowError
        {
            set 
            {
                Label_Error.Visible = value;
            }
        }

        public DropDownList PositionDropDownList
        {
            get
            {
                return DropDownList_position;
            }
        }

        public string DisplayName
        {
            get
            {
                return TextBox_valueName.Text;
            }
            set
            {
                TextBox_valueName.Text = value;
            }
        }

        public string LocalizedValueName
        {
            get
            {
                return Label_valueName.Text;
            }
            set
            {
                Label_valueName.Text = value;
            }
        }

        public string Name
        {
            get
            {
                return Label_Name.Text;
            }
            set
            {
                Label_Name.Text = value;
            }
        }

        public string ValueType
        {
            get { return HiddenField_ValueType.Value; }
            set { HiddenField_ValueType.Value = value; }
        }

        /// <summary>
        /// TryParse writes 0 to output when it fails, so a non-numeric selection such as the
        /// placeholder yields 0, while "3" yields 3.
        /// </summary>
        public int Position
        {
            get
            {
                int output = -1;
                int.TryParse(PositionSelectedValue, out output);
                return output;
            }
        }

        public bool ValueSelected
        {
            get
            {
                return CheckBox_Activation.Checked;
            }
            set
            {
                CheckBox_Activation.Checked = value;
            }
        }

        public string PositionSelectedValue
        {
            get
            {
                return DropDownList_position.SelectedValue;
            }
            set
            {
                // Any exception is swallowed, for example when the value is not among the items,
                // so an unmatched position is ignored rather than failing the request.
                try
                {
                    DropDownList_position.SelectedValue = value;
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// The as cast leaves docWeatherValues null when the working element is some other type.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            acControl = SessionState2.GetWeatherOperation();
            docWeatherValues = acControl.GetWorkingElement() as EldalorDocWeatherValues;
        }

        /// <summary>
        /// Checking the box finds or creates the child for this ValueType; unchecking removes it
        /// and resets InitialPosition to the same placeholder that UpdatePositionDropDownList shows
        /// when nothing is selected.
        /// </summary>
        protected void CheckBox_Activation_CheckedChanged(object sender, EventArgs e)
        {
            if (ValueSelected)
            {
                IEldalorDocWeatherValue value = GetWeatherValue(ValueType);

                if (value == null)
                {
                    DocWeatherValueConf conf = DocWeatherValueConfs.FindByValueType(ValueType);
                    value = docWeatherValues.CreateChild(conf.DefaultLabel, conf.Type) as IEldalorDocWeatherValue;
                    value.Config(conf.ValueType,
                        conf.Name,
                        conf.DefaultLabel,
                        conf.Unit0,
                        conf.Unit1,
                        conf.UndefinedLabel,
                        conf.DecimalPlaces,
                        conf.Icon,
                        conf.SymCon);

                    // Options run from "1" to the child count, so with 3 children after creation
                    // "3", the last option, gets selected.
                    InitialPosition = docWeatherValues.Children.Count + "";
                }
            }
            else
            {
                IEldalorDocWeatherValue value = GetWeatherValue(ValueType);
                docWeatherValues.Remove(value as EldalorDocBase);
                InitialPosition = StringTable.ajh(-731826108);
            }
            if (_weatherValueChanged != null)
            {
                _weatherValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// An existing value is removed and then reinserted, which moves it; a missing one is
        /// created from its config first. Picking "2" therefore ends in InsertAt(2, value).
        /// </summary>
        protected void DropDownList_position_SelectedIndexChanged(object sender, EventArgs e)
        {
            IEldalorDocWeatherValue value = GetWeatherValue(ValueType);
            if (value == null)
            {
                DocWeatherValueConf conf = DocWeatherValueConfs.FindByValueType(ValueType);
                value = docWeatherValues.CreateChild(conf.DefaultLabel, conf.Type) as IEldalorDocWeatherValue;
                value.Config(conf.ValueType,
                    conf.Name,
                    conf.DefaultLabel,
                    conf.Unit0,
                    conf.Unit1,
                    conf.UndefinedLabel,
                    conf.DecimalPlaces,
                    conf.Icon,
                    conf.SymCon);
            }
            else
            {
                docWeatherValues.Remove(value as EldalorDocBase);
            }

            docWeatherValues.InsertAt(Position, value as EldalorDocBase);
            if (_weatherValueChanged != null)
            {
                _weatherValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Prerender runs after the postback handlers, so the list built here reflects any add or
        /// remove they made.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            docWeatherValues = acControl.GetWorkingElement() as EldalorDocWeatherValues;
            UpdatePositionDropDownList();
            // The name box is editable only while the value is selected and its ValueType does not
            // start with the StringTable prefix.
            TextBox_valueName.Enabled = ValueSelected && !ValueType.StartsWith(StringTable.ajh(-731834023));
            DropDownList_position.Enabled = ValueSelected;
            Color color = ValueSelected ? Color.Black : Color.Gray;
            // Needed even though UpdatePositionDropDownList selects too, because its unselected
            // branch returns before reaching that step.
            PositionSelectedValue = InitialPosition;
            Label_valueName.ForeColor = color;
            DropDownList_position.ForeColor = color;
            TextBox_valueName.ForeColor = TextBox_valueName.Enabled ? Color.Black : Color.Gray;
            base.OnPreRender(e);
        }

        /// <summary>
        /// Clears the list and refills it: a single placeholder while unselected, otherwise one
        /// option per child, so 4 children give "1" to "4".
        /// </summary>
        public void UpdatePositionDropDownList()
        {
            PositionDropDownList.Items.Clear();
            if (!ValueSelected)
            {
                DropDownListExtensions.AddSimpleOption(PositionDropDownList, StringTable.ajh(-731826108));
                return;
            }
            for (int i = 0; i < docWeatherValues.Children.Count; ++i)
            {
                DropDownListExtensions.AddSimpleOption(PositionDropDownList, "" + (i + 1));
            }
            PositionSelectedValue = InitialPosition;
        }

        /// <summary>
        /// Linear scan that returns the first child with an equal ValueType, or null when none
        /// matches.
        /// </summary>
        private IEldalorDocWeatherValue GetWeatherValue(string valueType)
        {
            foreach (EldalorDocBase child in docWeatherValues.Children)
            {
                // The cast throws if a child does not implement IEldalorDocWeatherValue.
                IEldalorDocWeatherValue value = (IEldalorDocWeatherValue)child;
                if (value.ValueType == valueType)
                {
                    return value;
                }
            }
            return null;
        }
    }
}
