using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelviVel;

using EldalorLotseProjekt.App_Code;
using EldalorLotseProjekt.App_Code.Project.Model;

namespace EldalorLotseProjekt.Controls.SheetConfiguration
{
    public partial class FunctionSettingItemUC : System.Web.UI.UserControl
    {
        #region private variables
        /// <summary>
        /// Backing field for FunctionChanged, raised on checkbox and position changes.
        /// </summary>
        private EventHandler _functionChanged;
#pragma warning disable 419
        /// <summary>
        /// Ereignis bei einer Änderung (checkBox/position) sie nach außen durchgereicht, damit Zentral die Änderung behandelt werden kann.
        /// </summary>
        public event EventHandler FunctionChanged
        {
            add { this._functionChanged += value; }
            remove { this._functionChanged -= value; }
        }

        internal static string ControlPath = "~/Controls/SheetConfiguration/FunctionSettingItemUC.ascx";
        private string _initialPosition;
        private ValidatedOperation _SheetfunctionsValidation;
        private EldalorDocFunctions _doc;
        #endregion
        #region getter/setter Methodtoren
        /// <summary>
        /// Die anfängliche Position
        /// </summary>
        public string InitialPosition
        {
            get { return _initialPosition; }
            set { _initialPosition = value; }
        }
        /// <summary>
        /// Fehlermeldung bei fehlerhafter Eingaben aus der Wizardseite übernehmen 
        /// </summary>
        public bool ShowError { set { this.Label_Error.Visible = value; } }

        /// <summary>
        /// DropDownListe (Position)
        /// </summary>
        public DropDownList PositionDropDownList { get { return this.DropDownList_position; } }

        /// <summary>
        /// Der Defaultname dieser Funktion
        /// </summary>
        public string DefaultName
        {
            get { return this.TextBox_functionName.Text; }
            set { this.TextBox_functionName.Text = value; }
        }

        /// <summary>
        /// Anzeigename dieser Funktion.
        /// </summary>
        public string DisplayName
        {
            get { return this.Label_functionsName.Text; }
            set { this.Label_functionsName.Text = value; }
        }

        /// <summary>
        /// Der Name(technische Bezeichnung) dieser Funktion.
        /// </summary>
        public string Name
        {
            get { return this.Label_Name.Text; }
            set { this.Label_Name.Text = value; }
        }
        /// <summary>
        /// Die ausgewählte Position
        /// </summary>
        public int Position
        {
            get
            {
                int position = -1;
                // Stays -1 when the selection cannot be parsed, for example when no item is
                // selected.
                int.TryParse(this.PositionSelectedValue, out position);
                return position;
            }
        }
        /// <summary>
        /// Zeigt ob die Checkbox ausgewält ist.
        /// </summary>
        public bool FunctionSelected { get { return this.CheckBox_functionActivation.Checked; } set { this.CheckBox_functionActivation.Checked = value; } }
        /// <summary>
        /// Der gewählte Positionswert. (-1 Kein Wert)
        /// </summary>
        public string PositionSelectedValue { 
            get { return this.DropDownList_position.SelectedValue; }
            set {
                // A value missing from the list throws; the exception is swallowed so the current
                // selection stays.
                try
                {
                    this.DropDownList_position.SelectedValue = value;
                }
                catch(Exception  ){}
            }
        }
        #endregion
        #region Überschreibungen
        protected void Page_Load(object sender, EventArgs e)
        {
            // Reads the working copy from the edit state that FunctionsUC places in the session on
            // the first request.
            _SheetfunctionsValidation = SessionState2.GetEditState();
            _doc = _SheetfunctionsValidation.GetWorkingElement() as EldalorDocFunctions;
        }
        /// <summary>
        /// Beim Ändern der Position prüfen und dementsprechend die Funktionsliste sortieren.
        /// n:1 Beziehung. n Funktionen verwalten eine Postion.
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Event_Args</param>
        protected void DropDownList_position_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected function for this position or null if nothing is selected for this position.
            EldalorDocFunction currentlySelectedFunction = getFunctionFromDocFunctions(this.Name);

            // A function not yet in the document is created from its configuration; an existing
            // one is removed so InsertAt can move it.
            if (currentlySelectedFunction == null)
            {
                // create new function
                DocFunctionConf func = DocFunctionConfs.GetFunctionConfByName(this.Name);
                currentlySelectedFunction = _doc.CreateChild(func.DisplayName) as EldalorDocFunction;
                currentlySelectedFunction.Type = func.Name;
            }
            else
            {
                // remove from list
                _doc.Remove(currentlySelectedFunction);
            }

            // add to requested position
            _doc.InsertAt(this.Position, currentlySelectedFunction);

            // call instance method, if available
            if (this._functionChanged != null)
            {
                this._functionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Bei änderung der Checkbox die Liste der Funktionen bearbeiten (Funktion hinzufügen/entfernen)
        /// dementsprechend eine aktuelle Position zuweisen. 
        /// </summary>
        /// <param name="sender">Quelle Objekt</param>
        /// <param name="e">Event_Args</param>
        protected void CheckBox_functionActivation_CheckedChanged(object sender,EventArgs e)
        {
            // bearbeiten der Docliste
            if (this.FunctionSelected)
            {
                // create new function
                EldalorDocFunction currentlySelectedFunction = getFunctionFromDocFunctions(this.Name);
                // Only added if absent, so toggling the checkbox never creates a duplicate.
                if (currentlySelectedFunction == null)
                {
                    DocFunctionConf func = DocFunctionConfs.GetFunctionConfByName(this.Name);
                    currentlySelectedFunction = _doc.CreateChild(func.DisplayName) as EldalorDocFunction;
                    currentlySelectedFunction.Type = func.Name;
                    currentlySelectedFunction.ImageBlock.Source = func.ImageSource;
                    // The new function is last, so its position equals the child count; with 3
                    // children it becomes position 3.
                    this.InitialPosition = _doc.Children.Count.ToString();
                }
            }
            else
            {
                // Remove from docs
                EldalorDocFunction function = getFunctionFromDocFunctions(this.Name);
                _doc.Remove(function);
                // -1 matches the single option shown for inactive functions.
                this.InitialPosition = "-1";
            }

            // call instance method, if available
            if (this._functionChanged != null)
            {
                this._functionChanged(this, EventArgs.Empty);
            }

        }
        /// <summary>
        /// Auf das Pre-Render Ereigniss reagieren, Position der Funktion anpasse und das Wert (-1) entsprechend übersetzen. 
        /// </summary>
        /// <param name="e">Event_Arg</param>
        protected override void OnPreRender(EventArgs e)
        {
            // The working element is read again because the session operation may have changed
            // since Page_Load.
            _doc = _SheetfunctionsValidation.GetWorkingElement() as EldalorDocFunctions;
            this.UpdatePositionDropDownList();
            this.TextBox_functionName.Enabled = this.FunctionSelected;
            this.DropDownList_position.Enabled = this.FunctionSelected;
            // gray font color for deactivated functions
            System.Drawing.Color fontColor = this.FunctionSelected ? System.Drawing.Color.Black : System.Drawing.Color.Gray;
            // Restores the position after UpdatePositionDropDownList rebuilt the options.
            this.PositionSelectedValue = this.InitialPosition;
            this.Label_functionsName.ForeColor = fontColor;
            this.DropDownList_position.ForeColor = fontColor;
            this.TextBox_functionName.ForeColor = fontColor;
            base.OnPreRender(e);
        }
        #endregion

        #region AdditionalMethoden
        /// <summary>
        /// Die DropDownListe Position auffrischen. Setzt Eintragungen zurück, Initialisiert das DropDownListe an Hand der gewählten Checkbox 
        /// neu mit Einträgen und ermittelten InitialPositionWert.
        /// </summary>
        public void UpdatePositionDropDownList()
        {
            this.PositionDropDownList.Items.Clear();
            // An inactive function gets only the -1 entry, so no real position can be chosen.
            if (!this.FunctionSelected)
            {
                DropDownListExtensions.AddSimpleOption(this.PositionDropDownList, "-1"); // not available
                return;
            }

       

            // One option per active function, numbered from 1; with 4 children the options are 1
            // to 4.
            for (int i = 0; i < _doc.Children.Count; i++)
            {
                DropDownListExtensions.AddSimpleOption(this.PositionDropDownList, (i + 1).ToString());
            }
            this.PositionSelectedValue = this.InitialPosition;
        }
        /// <summary>
        /// Finde die FunktionElement aus der Dokumentfunktionsliste.
        /// </summary>
        /// <param name="functionName">FunktionName</param>
        /// <returns>Wenn gefunden wird ein EldalorDocFunction-Element zurückgegeben sonst null.</returns>
        private EldalorDocFunction getFunctionFromDocFunctions(String functionName)
        {
            EldalorDocFunction function = default(EldalorDocFunction);
            foreach (EldalorDocFunction fct in _doc.Children)
            {
                if (fct.Type == functionName)
                {
                    function = fct;
                    break;
                }
            }
            return function;
        }

        
        #endregion
        
    }

}
