/*
 * Backs the details editor for a blind element. The name and the min/max range come from Element,
 * while two colour pickers for label and value text read from and write to WorkingCopy. Two
 * multi-channel pickers are handed out through GetChannelsControl and GetSecondaryChannelsControl.
 * Page_Load re-seeds the colour pickers on every request, and DataBind clears errors, then fills
 * the fields and pickers. LoadInputValues copies the name and range back to WorkingCopy, where
 * IsSaveBlocked checks the name.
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

	public class BlindDetailsUC : EldalorDocUserControl
	{
		protected UpdatePanel updatePanel_blindDetails;
		protected Label BlindLabel;
		protected Label BlindAppearanceLabel;
		protected JSALabelUC BlindNameJSALabelUC;
		protected ColorSettingsUC LabelColorSettingsUC;
		protected ColorSettingsUC ValueColorSettingsUC;
		protected TextBox BlindNameTextBox;
		protected FontDropDownListUC FontDropDownListUC1;
		protected Label BlindSettingsLabel;
		protected MinMaxUC MinMaxUC_Blind;
		protected EldalorLotseProjekt.Controls.ConnectionsDropDownList.ConnectionsDropDownListUC BlindDetailsUC_ConnectionsDropDownListUC;
		protected ChooseMultipleChannelsUC ChooseMultipleChannelsUc;
		protected ChooseMultipleChannelsUC ChooseMultipleChannelsStoreSceneUc;

		protected void Page_Load(Object sender, EventArgs e)
		{
			IniColorSettings();
		}

		/// <summary>
		/// Null when Element is not a blind control, which stops DataBind and ElementToControl.
		/// </summary>
		public EldalorDocBlindControl ElementBlindControl
		{
			get { return Element as EldalorDocBlindControl; }
		}
		public EldalorDocBlindControl WorkingCopyBlindControl
		{
			get { return WorkingCopy as EldalorDocBlindControl; }
		}

		internal override EldalorLotseProjekt.Controls.ConnectionsDropDownList.ConnectionsDropDownListUC GetConnectionsDropDownList()
		{
			return BlindDetailsUC_ConnectionsDropDownListUC;
		}

		/// <summary>
		/// The two channel pickers are exposed only through these overrides; this one is the
		/// primary, the store-scene picker below is the secondary.
		/// </summary>
		internal override ChooseMultipleChannelsUC GetChannelsControl()
		{
			return this.ChooseMultipleChannelsUc;
		}
		internal override ChooseMultipleChannelsUC GetSecondaryChannelsControl()
		{
			return this.ChooseMultipleChannelsStoreSceneUc;
		}


		internal Color GetLabelColor() { return LabelColorSettingsUC.CurrentColor; }
		internal void SetLabelColor(Color color) { LabelColorSettingsUC.CurrentColor = color; }
		internal Color GetValueColor() { return ValueColorSettingsUC.CurrentColor; }
		internal void SetValueColor(Color color) { ValueColorSettingsUC.CurrentColor = color; }

		internal Color GetLabelDefaultColor()
		{
			return LabelColorSettingsUC.DefaultColor;
		}
		internal void SetLabelDefaultColor(Color color)
		{
			LabelColorSettingsUC.DefaultColor = color;
		}
		internal Color GetValueDefaultColor()
		{
			return ValueColorSettingsUC.DefaultColor;
		}
		internal void SetValueDefaultColor(Color color)
		{
			ValueColorSettingsUC.DefaultColor = color;
		}

		/// <summary>
		/// The font lives only in the font drop-down; both accessors pass through to it.
		/// </summary>
		public override string Font
		{
			get { return FontDropDownListUC1.Font; }
			set { FontDropDownListUC1.Font = value; }
		}

		/// <summary>
		/// Only the label and value pickers are recognised, by comparing IDs with the sender's ID;
		/// any other sender leaves WorkingCopy untouched. Colours are stored as strings from
		/// ToColorString.
		/// </summary>
		protected void OnColorChanged_Event(Object sender, EventArgs e)
		{
			if(WorkingCopyBlindControl == null)
				return;

			string uId = ((UserControl)sender).ID;
			if(LabelColorSettingsUC.ID == uId)
			{
				WorkingCopyBlindControl.TextColor = EldalorDocControl.ToColorString(GetLabelColor());
			}
			else if(ValueColorSettingsUC.ID == uId)
			{
				WorkingCopyBlindControl.ValueColor = EldalorDocControl.ToColorString(GetValueColor());
			}
		}
		/// <summary>
		/// The label picker defaults to white and the value picker to the element's
		/// GetDefaultValueColor; current colours are parsed from WorkingCopy's TextColor and
		/// ValueColor with ToColor.
		/// </summary>
		private void IniColorSettings()
		{
			if(WorkingCopyBlindControl != null) 
			{
				SetLabelDefaultColor(Color.White);
				SetLabelColor(EldalorDocControl.ToColor(WorkingCopyBlindControl.TextColor));
					
				SetValueDefaultColor(WorkingCopyBlindControl.GetDefaultValueColor());
				SetValueColor(EldalorDocControl.ToColor(WorkingCopyBlindControl.ValueColor));
			}
		}

		/// <summary>
		/// Skips everything, base.DataBind included, unless both Element and WorkingCopy are blind
		/// controls. Errors are cleared before the fields are refilled.
		/// </summary>
		public override void DataBind()
		{
			if(ElementBlindControl == null || WorkingCopyBlindControl == null)
				return;

			base.DataBind();
			ResetErrorLabels();
			ElementToControl();
			IniColorSettings();
		}

		/// <summary>
		/// The min/max control gets Element's range as its current values and 0 and 100 as its
		/// defaults. For example, a blind stored with 10 to 90 shows 10 and 90, with the defaults
		/// still set to 0 and 100.
		/// </summary>
		private void ElementToControl()
		{
			if(ElementBlindControl == null)
				return;

			BlindNameTextBox.Text = ElementBlindControl.Name;
			this.MinMaxUC_Blind.MinValue = ElementBlindControl.MinValue;
			this.MinMaxUC_Blind.SetDefaultMinValue(0d);
			this.MinMaxUC_Blind.MaxValue = ElementBlindControl.MaxValue;
			this.MinMaxUC_Blind.SetDefaultMaxValue(100d);
		}

		/// <summary>
		/// Checks WorkingCopy.Name, so a typed name counts only after LoadInputValues copied it. An
		/// invalid name sets the name label's error and returns true.
		/// </summary>
		internal override bool IsSaveBlocked()
		{
			Boolean cancel=false;
			if (	WorkingCopyBlindControl!=null && !NameValidator.IsValidEntryName(WorkingCopyBlindControl.Name))
			{
				BlindNameJSALabelUC.ShowError = true;
				cancel=true;
			}					
			return cancel;
		}

		/// <summary>
		/// The name label is the only error marker this editor uses.
		/// </summary>
		internal override void ResetErrorLabels()
		{
			BlindNameJSALabelUC.ShowError = false;
		}

		/// <summary>
		/// Writes the name and both range values from the controls into WorkingCopy exactly as the
		/// controls return them.
		/// </summary>
		internal override void LoadInputValues()
		{
			if (WorkingCopyBlindControl!=null)
			{
				WorkingCopyBlindControl.Name=BlindNameTextBox.Text;
				WorkingCopyBlindControl.MinValue = MinMaxUC_Blind.MinValue;
				WorkingCopyBlindControl.MaxValue = MinMaxUC_Blind.MaxValue;
			}				
		}
	}
}
