<%@ Application Language="C#" Inherits="EldalorLotseProjekt.Global" %>
