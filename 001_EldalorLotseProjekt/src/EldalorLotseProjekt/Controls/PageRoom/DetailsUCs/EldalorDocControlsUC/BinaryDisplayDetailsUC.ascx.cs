/*
 * Backs the details editor for a binary display element. The name and the two state texts come
 * from Element into text boxes, while the three colour pickers read from and write to WorkingCopy.
 * Page_Load re-seeds the pickers from WorkingCopy on every request. DataBind clears error flags,
 * then fills the text boxes and the pickers. OnColorChanged_Event pushes a picked colour back as a
 * colour string, and LoadInputValues copies the typed texts into WorkingCopy, where IsSaveBlocked
 * checks the name.
 */
namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Drawing;

	using BelviVel;


	using EldalorLotseProjekt.Controls.PageRoom.DiversUC;
	using EldalorLotseProjekt.App_Code;
	using EldalorLotseProjekt.App_Code.BuildingStructure.Controls.UI;

	public class BinaryDisplayDetailsUC : EldalorDocUserControl
	{
		protected UpdatePanel updatePanel_switchDetails;
		protected Label BinarDisplayLabel;
		protected Label Label1;
		protected JSALabelUC LabelJSALabelUC;
		protected ColorSettingsUC LabelColorSettingsUC;
		protected TextBox TextLabelTextBox;
		protected JSALabelUC LabelOneJSALabelUC;
		protected ColorSettingsUC LabelOneColorSettingsUC;
		/// <summary>
		/// Text for the one state: ElementToControl fills it from LabelOne and LoadInputValues
		/// writes it back to WorkingCopy.LabelOne.
		/// </summary>
		protected TextBox Txt_LabelActive;
		protected JSALabelUC LabelZeroJSALabelUC;
		protected ColorSettingsUC LabelZeroColorSettingsUC;
		/// <summary>
		/// Text for the zero state, paired with LabelZero in the same way as the one-state box.
		/// </summary>
		protected TextBox Txt_LabelInactive;
		protected FontDropDownListUC FontDropDownListUC1;
		protected Label SettingLabel;
		protected EldalorLotseProjekt.Controls.ConnectionsDropDownList.ConnectionsDropDownListUC BinaryDisplay_ConnectionsDropDownListUC;

		/// <summary>
		/// Runs on every request, so the pickers are reset from WorkingCopy's stored colour strings
		/// before this request's postback handlers, such as OnColorChanged_Event, run.
		/// </summary>
		protected void Page_Load(Object sender, EventArgs e)
		{
			IniColorSettings();
		}

		/// <summary>
		/// Element cast to the binary display type; null when Element is of another type, which
		/// makes DataBind and ElementToControl do nothing.
		/// </summary>
		public EldalorDocBinaryDisplay ElementBinaryDisplay
		{
			get { return Element as EldalorDocBinaryDisplay; }
		}
		/// <summary>
		/// Null when WorkingCopy is another type; every method here that writes to it checks for
		/// null first and then skips.
		/// </summary>
		public EldalorDocBinaryDisplay WorkingCopyBinaryDisplay
		{
			get { return WorkingCopy as EldalorDocBinaryDisplay; }
		}

		internal override EldalorLotseProjekt.Controls.ConnectionsDropDownList.ConnectionsDropDownListUC GetConnectionsDropDownList()
		{
			return BinaryDisplay_ConnectionsDropDownListUC;
		}

		public JSALabelUC LabelJsaLabelUc { get { return LabelJSALabelUC; } }
		internal Color GetLabelColor() { return LabelColorSettingsUC.CurrentColor; }
		internal void SetLabelColor(Color color) { LabelColorSettingsUC.CurrentColor = color; }
		internal Color GetLabelOneColor() { return LabelOneColorSettingsUC.CurrentColor; }
		internal void SetLabelOneColor(Color color) { LabelOneColorSettingsUC.CurrentColor = color; }
		internal Color GetLabelZeroColor() { return LabelZeroColorSettingsUC.CurrentColor; }
		internal void SetLabelZeroColor(Color color) { LabelZeroColorSettingsUC.CurrentColor = color; }

		internal Color GetLabelDefaultColor()
		{
			return LabelColorSettingsUC.DefaultColor;
		}
		internal void SetLabelDefaultColor(Color color)
		{
			LabelColorSettingsUC.DefaultColor = color;
		}
		internal Color GetLabelOneDefaultColor()
		{
			return LabelOneColorSettingsUC.DefaultColor;
		}
		internal void SetLabelOneDefaultColor(Color color)
		{
			LabelOneColorSettingsUC.DefaultColor = color;
		}
		internal Color GetLabelZeroDefaultColor()
		{
			return LabelZeroColorSettingsUC.DefaultColor;
		}
		internal void SetLabelZeroDefaultColor(Color color)
		{
			LabelZeroColorSettingsUC.DefaultColor = color;
		}

		/// <summary>
		/// The font is held only by the font drop-down; both get and set pass straight through to
		/// it.
		/// </summary>
		public override string Font
		{
			get { return FontDropDownListUC1.Font; }
			set { FontDropDownListUC1.Font = value; }
		}

		/// <summary>
		/// Finds the picker that raised the event by comparing the sender's ID with each picker's
		/// ID, so a sender matching none changes nothing. The chosen colour is stored on
		/// WorkingCopy as a string from ToColorString, e.g. the one-state picker writes ColorOne.
		/// </summary>
		protected void OnColorChanged_Event(Object sender, EventArgs e)
		{
			if(WorkingCopyBinaryDisplay == null)
				return;

			String uId = ((UserControl)sender).ID;
			if(LabelColorSettingsUC.ID == uId)
			{
				WorkingCopyBinaryDisplay.TextColor = EldalorDocControl.ToColorString(GetLabelColor());
			}
			else if(LabelOneColorSettingsUC.ID == uId)
			{
				WorkingCopyBinaryDisplay.ColorOne = EldalorDocControl.ToColorString(GetLabelOneColor());
			}
			else if(LabelZeroColorSettingsUC.ID == uId)
			{
				WorkingCopyBinaryDisplay.ColorZero = EldalorDocControl.ToColorString(GetLabelZeroColor());
			}
		}

		/// <summary>
		/// Binds only when both Element and WorkingCopy are binary displays; otherwise even
		/// base.DataBind is skipped.
		/// </summary>
		public override void DataBind()
		{
			if(ElementBinaryDisplay == null || WorkingCopyBinaryDisplay == null)
				return;

			base.DataBind();
			// Errors are cleared before the fields are refilled, so an error flag set during an
			// earlier save attempt is not shown over the freshly bound values.
			ResetErrorLabels();

			ElementToControl();
			IniColorSettings();
		}
		/// <summary>
		/// The label picker defaults to white, while the one and zero pickers share the element's
		/// GetDefaultValueColor as their default. Current colours are parsed back from
		/// WorkingCopy's strings with ToColor.
		/// </summary>
		private void IniColorSettings()
		{
			if(WorkingCopyBinaryDisplay != null) 
			{
				SetLabelDefaultColor(Color.White);
				SetLabelColor(EldalorDocControl.ToColor(WorkingCopyBinaryDisplay.TextColor));
					
				SetLabelOneDefaultColor(WorkingCopyBinaryDisplay.GetDefaultValueColor());
				SetLabelOneColor(EldalorDocControl.ToColor(WorkingCopyBinaryDisplay.ColorOne));

				SetLabelZeroDefaultColor(WorkingCopyBinaryDisplay.GetDefaultValueColor());
				SetLabelZeroColor(EldalorDocControl.ToColor(WorkingCopyBinaryDisplay.ColorZero));
			}
		}
		/// <summary>
		/// Reads from Element, not WorkingCopy, so the text boxes show Element's values each time
		/// DataBind runs.
		/// </summary>
		private void ElementToControl()
		{
			if(ElementBinaryDisplay != null)
			{
				TextLabelTextBox.Text = ElementBinaryDisplay.Name;
				Txt_LabelActive.Text = ElementBinaryDisplay.LabelOne;
				Txt_LabelInactive.Text = ElementBinaryDisplay.LabelZero;
			}
		}

		/// <summary>
		/// Checks WorkingCopy.Name, so a name typed into the text box is only seen here after
		/// LoadInputValues has copied it. An invalid name sets the name label's error and returns
		/// true; a null WorkingCopy never blocks.
		/// </summary>
		internal override bool IsSaveBlocked()
		{
			Boolean cancel=false;
			if (WorkingCopyBinaryDisplay!=null && !NameValidator.IsValidEntryName(WorkingCopyBinaryDisplay.Name))
			{
				LabelJSALabelUC.ShowError = true;
				cancel=true;
			}					
			return cancel;
		}

		internal override void ResetErrorLabels()
		{
			LabelJSALabelUC.ShowError = false;
			LabelOneJSALabelUC.ShowError = false;
			LabelZeroJSALabelUC.ShowError = false;
			LabelJSALabelUC.ShowError = false;
			LabelOneJSALabelUC.ShowError = false;
			LabelZeroJSALabelUC.ShowError = false;
		}

		/// <summary>
		/// Copies the three text boxes into WorkingCopy as typed, with no checks; the name check is
		/// left to IsSaveBlocked.
		/// </summary>
		internal override void LoadInputValues()
		{	
			if (WorkingCopyBinaryDisplay!=null)
			{
				WorkingCopyBinaryDisplay.Name=TextLabelTextBox.Text;
				WorkingCopyBinaryDisplay.LabelOne = Txt_LabelActive.Text;
				WorkingCopyBinaryDisplay.LabelZero = Txt_LabelInactive.Text;
			}				
		}
	}
}
