<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FormShowReport.aspx.cs" Inherits="IXRARIO.WEB.Form.Report.Controller.FormShowReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Report</title></head>
<body><form id="form1" runat="server"></form></body>
</html>
