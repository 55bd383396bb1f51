/*
 * Backs the details editor for a chart element that plots up to four connections, each chosen from
 * its own drop-down and given its own line colour, plus a label text and a label colour. The
 * drop-downs are filled from the current project's active chart configurations and pre-selected
 * from Element. Picking an entry or a colour writes straight into WorkingCopy through the change
 * handlers. OnPreRender marks used connections in all four lists after those handlers have run.
 * LoadInputValues copies the label text and rebuilds WorkingCopy's connection children from
 * TempConnections. Page_Load and DataBind both re-seed the colour pickers from WorkingCopy.
 */
namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
	using System;
	using System.Collections.Generic;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Drawing;

	using BelviVel;

	using EldalorLotseProjekt.Controls.PageRoom.DiversUC;
	using EldalorLotseProjekt.App_Code;
	using EldalorLotseProjekt.App_Code.BuildingStructure.Controls.Util;
	using EldalorLotseProjekt.App_Code.BuildingStructure.Controls.UI;

	public class ChartDetailsUC : EldalorDocUserControl
	{
		protected UpdatePanel updatePanel_Chart;
		protected Label chartLabel;
		protected Label Label1;
		protected JSALabelUC LabelJSALabelUC;
		protected ColorSettingsUC LabelColorSettingsUC;
		protected TextBox Txt_TextLabel;
		protected FontDropDownListUC FontDropDownListUC1;
		protected Label SettingLabel;
		protected DropDownList Connection_1_DDL;
		protected ColorSettingsUC conn_1_ColorSettingsUC;
		protected DropDownList Connection_2_DDL;
		protected ColorSettingsUC conn_2_ColorSettingsUC;
		protected DropDownList Connection_3_DDL;
		protected ColorSettingsUC conn_3_ColorSettingsUC;
		protected DropDownList Connection_4_DDL;
		protected ColorSettingsUC conn_4_ColorSettingsUC;

		/// <summary>
		/// Public wrappers around the four connection drop-downs; the class uses these names and
		/// the raw fields for the same controls.
		/// </summary>
		public DropDownList DDL_first_Connection { get { return Connection_1_DDL; } }
		public DropDownList DDL_second_Connection { get { return Connection_2_DDL; } }
		public DropDownList DDL_third_Connection { get { return Connection_3_DDL; } }
		public DropDownList DDL_fourth_Connection { get { return Connection_4_DDL; } }

		/// <summary>
		/// Returns null; chart connections are picked through the four drop-downs instead of a
		/// single connection list.
		/// </summary>
		internal override EldalorLotseProjekt.Controls.ConnectionsDropDownList.ConnectionsDropDownListUC GetConnectionsDropDownList()
		{
			return null;
		}

		public JSALabelUC LabelJsaLabelUc { get { return LabelJSALabelUC; } }

		/// <summary>
		/// The name text box: DataBind sets it from Element.Name and LoadInputValues reads it into
		/// WorkingCopy.Name.
		/// </summary>
		public string LabelText
		{
			get { return this.Txt_TextLabel.Text; }
			set { this.Txt_TextLabel.Text = value; }
		}

		/// <summary>
		/// The font is held only by the font drop-down; both accessors pass through to it.
		/// </summary>
		public override string Font
		{
			get { return FontDropDownListUC1.Font; }
			set { FontDropDownListUC1.Font = value; }
		}

		/// <summary>
		/// Null when Element is not a chart, which stops DataBind and the drop-down pre-selection.
		/// </summary>
		public EldalorDocCsChart ElementCsChart
		{
			get { return Element as EldalorDocCsChart; }
		}
		public EldalorDocCsChart WorkingCopyCsChart
		{
			get { return WorkingCopy as EldalorDocCsChart; }
		}
		
		internal Color GetLabelDefaultColor()
		{
			return LabelColorSettingsUC.DefaultColor;
		}
		internal void SetLabelDefaultColor(Color color)
		{
			LabelColorSettingsUC.DefaultColor = color;
		}
		internal Color GetConnection1DefaultColor()
		{
			return conn_1_ColorSettingsUC.DefaultColor;
		}
		internal void SetConnection1DefaultColor(Color color)
		{
			conn_1_ColorSettingsUC.DefaultColor = color;
		}
		internal Color GetConnection2DefaultColor()
		{
			return conn_2_ColorSettingsUC.DefaultColor;
		}
		internal void SetConnection2DefaultColor(Color color)
		{
			conn_2_ColorSettingsUC.DefaultColor = color;
		}
		internal Color GetConnection3DefaultColor()
		{
			return conn_3_ColorSettingsUC.DefaultColor;
		}
		internal void SetConnection3DefaultColor(Color color)
		{
			conn_3_ColorSettingsUC.DefaultColor = color;
		}
		internal Color GetConnection4DefaultColor()
		{
			return conn_4_ColorSettingsUC.DefaultColor;
		}
		internal void SetConnection4DefaultColor(Color color)
		{
			conn_4_ColorSettingsUC.DefaultColor = color;
		}

		internal Color GetLabelColor() { return LabelColorSettingsUC.CurrentColor; }
		internal void SetLabelColor(Color color) { LabelColorSettingsUC.CurrentColor = color; }
		internal Color GetConnection1Color() { return conn_1_ColorSettingsUC.CurrentColor; }
		internal void SetConnection1Color(Color color) { conn_1_ColorSettingsUC.CurrentColor = color; }
		internal Color GetConnection2Color() { return conn_2_ColorSettingsUC.CurrentColor; }
		internal void SetConnection2Color(Color color) { conn_2_ColorSettingsUC.CurrentColor = color; }
		internal Color GetConnection3Color() { return conn_3_ColorSettingsUC.CurrentColor; }
		internal void SetConnection3Color(Color color) { conn_3_ColorSettingsUC.CurrentColor = color; }
		internal Color GetConnection4Color() { return conn_4_ColorSettingsUC.CurrentColor; }
		internal void SetConnection4Color(Color color) { conn_4_ColorSettingsUC.CurrentColor = color; }

		/// <summary>
		/// Runs on every request, so the five colour pickers are reset from WorkingCopy's colour
		/// strings before this request's change handlers run.
		/// </summary>
		protected void Page_Load(Object sender, EventArgs e)
		{
			IniColorSettings();
		}


		/// <summary>
		/// Skips everything, base.DataBind included, unless both Element and WorkingCopy are
		/// charts. Errors are cleared first, then the label text is set from Element and the
		/// pickers are re-seeded.
		/// </summary>
		public override void DataBind()
		{
			if(ElementCsChart == null || WorkingCopyCsChart == null)
				return;

			base.DataBind();
			ResetErrorLabels();
			this.LabelText = ElementCsChart.Name;
			IniColorSettings();
		}

		/// <summary>
		/// Does nothing when there is no current project or it has no chart configurations. Each
		/// list is cleared, then every active configuration is added to all four lists with its
		/// Name and Connection. All four lists therefore hold the same options in the same order,
		/// and inactive configurations never appear in them.
		/// </summary>
		protected override void ConnectionDropDownListDataBind()
		{
			if ((SessionState2.GetProject() != null)&&(SessionState2.GetProject().CsChartsConfigurations != null))
			{
				EldalorDocCsChartsConfigurations _allcsChartsConfigurations = SessionState2.GetProject().CsChartsConfigurations;
				if(_allcsChartsConfigurations!=null)
				{
					DropDownListExtensions.ClearItems(DDL_first_Connection);
					DropDownListExtensions.ClearItems(DDL_second_Connection);
					DropDownListExtensions.ClearItems(DDL_third_Connection);
					DropDownListExtensions.ClearItems(DDL_fourth_Connection);
					foreach (EldalorDocCsChartConfiguration chartConfiguration in _allcsChartsConfigurations)
					{
						if (chartConfiguration.IsActive)
						{
							DropDownListExtensions.AddOption(DDL_first_Connection ,chartConfiguration.Name ,chartConfiguration.Connection);
							DropDownListExtensions.AddOption(DDL_second_Connection ,chartConfiguration.Name ,chartConfiguration.Connection);
							DropDownListExtensions.AddOption(DDL_third_Connection ,chartConfiguration.Name ,chartConfiguration.Connection);
							DropDownListExtensions.AddOption(DDL_fourth_Connection ,chartConfiguration.Name ,chartConfiguration.Connection);
						}
					}
				}
				// Each list selects the connection name stored on Element for its slot. A stored
				// name that matches no added option, for example one from a configuration now
				// inactive, has no entry to select.
				if(ElementCsChart != null)
				{

					DropDownListExtensions.SelectValue(DDL_first_Connection, ElementCsChart.FirstConnectionName);
					DropDownListExtensions.SelectValue(DDL_second_Connection, ElementCsChart.SecondConnectionName);
					DropDownListExtensions.SelectValue(DDL_third_Connection, ElementCsChart.ThirdConnectionName);
					DropDownListExtensions.SelectValue(DDL_fourth_Connection, ElementCsChart.FourthConnectionName);

				}
			}
		}
		/// <summary>
		/// Index 0 is treated as no connection and stored as an empty string, whatever value that
		/// entry carries. Any other index stores the list's selected value; choosing the third
		/// entry, index 2, stores that entry's value in FirstConnectionName.
		/// </summary>
		protected void Connection_1_SelectedIndexChanged(Object sender, EventArgs e)
		{
			if(WorkingCopyCsChart!=null)
			WorkingCopyCsChart.FirstConnectionName = (DDL_first_Connection.SelectedIndex == 0) ? String.Empty : DDL_first_Connection.SelectedValue;
		}
		/// <summary>
		/// Same index-0 rule as the first slot, writing SecondConnectionName.
		/// </summary>
		protected void Connection_2_SelectedIndexChanged(Object sender, EventArgs e)
		{
			if(WorkingCopyCsChart!=null)
			WorkingCopyCsChart.SecondConnectionName = (DDL_second_Connection.SelectedIndex == 0) ? String.Empty : DDL_second_Connection.SelectedValue;
		}
		/// <summary>
		/// Same index-0 rule, writing ThirdConnectionName.
		/// </summary>
		protected void Connection_3_SelectedIndexChanged(Object sender, EventArgs e)
		{
			if(WorkingCopyCsChart!=null)
			WorkingCopyCsChart.ThirdConnectionName = (DDL_third_Connection.SelectedIndex == 0) ? String.Empty : DDL_third_Connection.SelectedValue;
		}
		/// <summary>
		/// Same index-0 rule, writing FourthConnectionName.
		/// </summary>
		protected void Connection_4_SelectedIndexChanged(Object sender, EventArgs e)
		{
			if(WorkingCopyCsChart!=null)
			WorkingCopyCsChart.FourthConnectionName = (DDL_fourth_Connection.SelectedIndex == 0) ? String.Empty : DDL_fourth_Connection.SelectedValue;
		}

		/// <summary>
		/// No sender check is made here: any call stores the label picker's current colour as
		/// WorkingCopy.TextColor.
		/// </summary>
		protected void OnColorChanged_Event(Object sender, EventArgs e)
		{
			if(WorkingCopyCsChart != null)
				WorkingCopyCsChart.TextColor = EldalorDocControl.ToColorString(GetLabelColor());
		}
		/// <summary>
		/// Each connection picker has its own handler, which stores that picker's colour as a
		/// string in the matching ConnStrColor property of WorkingCopy; the three handlers below
		/// follow the same pattern.
		/// </summary>
		protected void conn_1_OnColorChanged_Event(Object sender, EventArgs e)
		{
			if(WorkingCopyCsChart != null)
				WorkingCopyCsChart.FirstConnStrColor = EldalorDocControl.ToColorString(GetConnection1Color());
		}
		protected void conn_2_OnColorChanged_Event(Object sender, EventArgs e)
		{
			if(WorkingCopyCsChart != null)
				WorkingCopyCsChart.SecondConnStrColor = EldalorDocControl.ToColorString(GetConnection2Color());
		}
		protected void conn_3_OnColorChanged_Event(Object sender, EventArgs e)
		{
			if(WorkingCopyCsChart != null)
				WorkingCopyCsChart.ThirdConnStrColor = EldalorDocControl.ToColorString(GetConnection3Color());
		}
		protected void conn_4_OnColorChanged_Event(Object sender, EventArgs e)
		{
			if(WorkingCopyCsChart != null)
				WorkingCopyCsChart.FourthConnStrColor = EldalorDocControl.ToColorString(GetConnection4Color());
		}

		/// <summary>
		/// PreRender comes after postback change handlers in the page life cycle, so
		/// MarkUsedConnections sees each list as it stands after this request's selections.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			ControlsUtil.MarkUsedConnections(this.Connection_1_DDL);
			ControlsUtil.MarkUsedConnections(this.Connection_2_DDL);
			ControlsUtil.MarkUsedConnections(this.Connection_3_DDL);
			ControlsUtil.MarkUsedConnections(this.Connection_4_DDL);
		}
		
		
		/// <summary>
		/// The label picker defaults to white. Connection defaults come from WorkingCopy's per-slot
		/// default colour strings, and current colours come from the matching ConnStrColor strings;
		/// all of them are parsed with ToColor.
		/// </summary>
		private void IniColorSettings()
		{
			if(WorkingCopyCsChart != null) 
			{
				SetLabelDefaultColor(Color.White);
				SetLabelColor(EldalorDocControl.ToColor(WorkingCopyCsChart.TextColor));
				SetConnection1DefaultColor(EldalorDocControl.ToColor( WorkingCopyCsChart.FirstDefaultConnStrColor));
				SetConnection2DefaultColor(EldalorDocControl.ToColor( WorkingCopyCsChart.SecondDefaultConnStrColor));
				SetConnection3DefaultColor(EldalorDocControl.ToColor( WorkingCopyCsChart.ThirdDefaultConnStrColor));
				SetConnection4DefaultColor(EldalorDocControl.ToColor( WorkingCopyCsChart.FourthDefaultConnStrColor));
				SetConnection1Color(EldalorDocControl.ToColor(WorkingCopyCsChart.FirstConnStrColor));
				SetConnection2Color(EldalorDocControl.ToColor(WorkingCopyCsChart.SecondConnStrColor));
				SetConnection3Color(EldalorDocControl.ToColor(WorkingCopyCsChart.ThirdConnStrColor));
				SetConnection4Color(EldalorDocControl.ToColor(WorkingCopyCsChart.FourthConnStrColor));
			}
		}

		/// <summary>
		/// The chart editor never blocks saving, so its name is not validated here.
		/// </summary>
		internal override bool IsSaveBlocked()
		{
			return false;
		}

		/// <summary>
		/// Only the label's error marker is cleared, as it is the only one this editor has.
		/// </summary>
		internal override void ResetErrorLabels()
		{
			LabelJSALabelUC.ShowError = false;
		}

		/// <summary>
		/// Clearing Connections.Children before AddRange leaves it holding just the items of
		/// TempConnections, in their order, instead of adding them after the old children.
		/// </summary>
		internal override void LoadInputValues()
		{	
			if (WorkingCopyCsChart!=null)
			{
				WorkingCopyCsChart.Name=this.LabelText;
				WorkingCopyCsChart.Connections.Children.Clear();
				WorkingCopyCsChart.Connections.Children.AddRange(WorkingCopyCsChart.TempConnections);
			}				
		}
	}
}
