<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DiversUC.MinMaxUC" %>
<uc:JSALabelUC ID="MinValueJSALabelUC" runat="server" Text="Minimum" />
<asp:TextBox ID="MinValueTextBox" runat="server" />
<uc:JSALabelUC ID="MaxValueJSALabelUC" runat="server" Text="Maximum" />
<asp:TextBox ID="MaxValueTextBox" runat="server" />
<asp:CustomValidator ID="MinMaxCustomValidator" runat="server" OnServerValidate="MinMaxCustomValidator_ServerValidate" />
