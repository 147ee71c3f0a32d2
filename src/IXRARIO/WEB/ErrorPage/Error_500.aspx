<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Error_500.aspx.cs" Inherits="IXRARIO.WEB.ErrorPage.Error_500" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>500 - Server Error</title>
</head>
<body style="font-family: Arial, sans-serif;">
    <form id="form1" runat="server">
        <h2>500 - Server Error</h2>
        <p>The server could not complete the request.</p>
        <p><a href="<%= ResolveUrl("~/login.aspx") %>">Back to sign in</a></p>
    </form>
</body>
</html>
