<%@ Control Language="C#" AutoEventWireup="true" Inherits="JSALabelUC" %>
<asp:Label ID="CaptionLabel" runat="server" /><asp:Label ID="ErrorMarkerLabel" runat="server" Text=" *" CssClass="error" ForeColor="Red" Visible="false" />
