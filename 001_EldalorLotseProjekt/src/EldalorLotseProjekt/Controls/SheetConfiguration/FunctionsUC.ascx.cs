using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EldalorLotseProjekt.App_Code;
using EldalorLotseProjekt.App_Code.Project.Model;
using BelviVel;

namespace EldalorLotseProjekt.Controls.SheetConfiguration
{
    public partial class FunctionsUC : System.Web.UI.UserControl
    {
        #region private Variablen
        private ICollection<FunctionSettingItemUC> _itemControls;
        private DocProject _project;
        private EldalorDocFunctions _doc;
        private ValidatedOperation _SheetfunctionsValidation;

        #endregion
        #region Überschreibungen
        /// <summary>
        /// Lädt erstellt dynamisch die FunktionElement-Steuerelemente und wird im FloorPlan_CurrentSheetFunctions_UC im PlaceHolder abgelegt.
        /// </summary>
        /// <param name="e">Eventargument.</param>
        protected override void OnInit(EventArgs e)
        {
            // Items are created in OnInit so their IDs match across postbacks and view state and
            // events reach them.
            base.OnInit(e);
            // store functions in a sorted dictionary
            // sorted by display name
            IDictionary<string, FunctionSettingItemUC> sortedByName = new SortedList<string, FunctionSettingItemUC>();

            // create instance collection for sorted objects (if not done already)
            if (this._itemControls == null)
            {
                this._itemControls = new List<FunctionSettingItemUC>();
            }

            int i = 1;
            foreach (var funcListItem in DocFunctionConfs.FunctionConfList)
            {
                var config = funcListItem.Value;
                FunctionSettingItemUC function = (FunctionSettingItemUC)this.LoadControl(FunctionSettingItemUC.ControlPath);
                // The counter makes the ID unique even if two configurations share a name.
                function.ID = config.Name + "_funcItem_" + i;
                function.PositionDropDownList.ID = config.Name;
                function.DisplayName = config.DisplayName;
                function.FunctionChanged += new EventHandler(FunctionsPosition_Changed);
                function.Name = config.Name;
                function.DefaultName = config.DefaultName;

                sortedByName.Add(config.DisplayName, function);

                i++;
            }

            // Keeps the display-name order; RefreshFunctionList adds inactive items in this order.
            this._itemControls = sortedByName.Values;
        }
        #endregion
        #region page events


        protected void Page_Load(object sender, EventArgs e)
        {
            _project = SessionState2.GetProject();
            // A new edit state is created only on the first request; later postbacks keep working
            // on the same copy.
            if(!IsPostBack && _project != null)
            {
                SessionState2.SetEditState(new ValidatedOperation(_project.SheetConfiguartion.Functions));
            }
            _SheetfunctionsValidation = SessionState2.GetEditState();
            if (_SheetfunctionsValidation == null)
            {
                return;
            }

            this.RefreshFunctionList();
        }
        /// <summary>
        /// Funktion wurde gewählt/abgewält oder die Position wurde geändert - Steuerzentrale. =^)
        /// </summary>
        /// <param name="sender">Ereignis_Quell Objekt</param>
        /// <param name="e">Ereignis_Argumente</param>
        protected void FunctionsPosition_Changed(object sender, EventArgs e)
        {
            this.RefreshFunctionList();
        }

        /// <summary>
        /// Das Ereignis des SaveButton ausführen, die Functions aktuallisieren und abspeichern.
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Event_Arg</param>
        protected void SaveButton_Click(object sender, EventArgs e)
        {
            // Names are copied from the text boxes into the document before validation, so the
            // check sees the names as entered.
            SetFunctionsDefaultName();
            // actually only perform function activation change
            if (_SheetfunctionsValidation != null && _SheetfunctionsValidation.IsDataValid() && this.Page.IsValid)
            {
                // The change is applied only when the operation and page validators both pass;
                // otherwise the working copy stays unsaved.
                _SheetfunctionsValidation.Executor.Apply(_SheetfunctionsValidation);
                _SheetfunctionsValidation.Element = _doc;
                _SheetfunctionsValidation.ApplyCopyMode();
            }
        }
        /// <summary>
        /// Daten vom Dokument zurücksetzen und anzeigen.
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Event_Arg</param>
        protected void Btn_Reset_Click(object sender, EventArgs e)
        {
            // Discards the working copy; it is rebuilt from the document on the next refresh.
            if (_SheetfunctionsValidation != null)
                _SheetfunctionsValidation.ApplyCopyMode();
        }
        #endregion

        #region Überschreibungen
        protected override void OnPreRender(EventArgs e)
        {
            // Refreshes again so changes made by the item events in this postback show in the
            // rendered order.
            this.RefreshFunctionList();
            
            foreach (FunctionSettingItemUC uc in this._itemControls)
            {
                uc.ShowError = !NameValidator.IsValidShortName(uc.DefaultName);
            }

            base.OnPreRender(e);
        }
        #endregion
        #region Methoden
        /// <summary>
        /// Aktualisiert die Steuerelemente Ausgehend von der Information des Dokuments.
        /// </summary>
        internal void RefreshFunctionList()
        {
            _doc = _SheetfunctionsValidation == null ? null : _SheetfunctionsValidation.GetWorkingElement() as EldalorDocFunctions;
            if (_SheetfunctionsValidation == null || _doc == null)
            {
                return;
            }

            // Children are rebuilt in document order each time, so placeholder order matches
            // active function positions.
            this.PlaceHolder_Functions.Controls.Clear();

            int i = 1;
            // neu FunktionsElement-Steuerelement laden und anschließend updaten.
            foreach (EldalorDocFunction doc in _doc.Children)
            {
                FunctionSettingItemUC f = this.getFunctionItem(doc.Type);
                if (f != null)
                {
                    // Active functions are numbered from 1 in document order; the second child
                    // gets position 2.
                    f.InitialPosition = i.ToString();
                    f.FunctionSelected = true;
                    f.DefaultName = doc.Name;
                    this.PlaceHolder_Functions.Controls.Add(f);
                    i++;
                }
            }

            foreach (FunctionSettingItemUC f in this._itemControls)
            {
                // Items not in the document follow the active ones, get their display name back
                // and are marked inactive.
                // The parent is asked rather than Controls.Contains, which on Mono still finds
                // the controls that Clear removed above.
                if (f.Parent != this.PlaceHolder_Functions)
                {
                    this.PlaceHolder_Functions.Controls.Add(f);
                    if (f.DefaultName != f.DisplayName)
                    {
                        f.DefaultName = f.DisplayName; // restore initial name
                    }
                    f.FunctionSelected = false;
                }
            }
        }
        /// <summary>
        /// Hole das ItemElement aus der ItemElementlist anhand des Namens.
        /// </summary>
        /// <param name="name">Elementname(Technische Bezeichnung)</param>
        /// <returns>Gefundes Element nach der FunktionsItemUC. Wird keins gefunden null.</returns>
        private FunctionSettingItemUC getFunctionItem(String name)
        {
            FunctionSettingItemUC item = default(FunctionSettingItemUC);

            foreach (FunctionSettingItemUC fi in this._itemControls)
            {
                if (fi.Name == name)
                {
                    item = fi;
                    break;
                }
            }
            return item;
        }

        /// <summary>
        /// Alle Funktion von den Eintragungen (FunktionsItemElemente) aktualisieren und zurschreiben. 
        /// </summary>
        private void SetFunctionsDefaultName()
        {
            FunctionSettingItemUC uc;
            if (_doc == null)
                return;
            // Children without a matching item keep their current name.
            foreach (EldalorDocFunction doc in _doc.Children)
            {
                uc = this.getFunctionItem(doc.Type);
                doc.Name = uc != null ? uc.DefaultName : doc.Name;
            }
        }

        #endregion
    }
}
