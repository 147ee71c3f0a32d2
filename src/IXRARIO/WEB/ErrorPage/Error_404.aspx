<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Error_404.aspx.cs" Inherits="IXRARIO.WEB.ErrorPage.Error_404" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>404 - Page Not Found</title>
</head>
<body style="font-family: Arial, sans-serif;">
    <form id="form1" runat="server">
        <h2>404 - Page Not Found</h2>
        <p>The page you asked for does not exist.</p>
        <p><a href="<%= ResolveUrl("~/login.aspx") %>">Back to sign in</a></p>
    </form>
</body>
</html>
