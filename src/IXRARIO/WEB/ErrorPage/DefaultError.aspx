<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DefaultError.aspx.cs" Inherits="IXRARIO.WEB.ErrorPage.DefaultError" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Something went wrong</title>
</head>
<body style="font-family: Arial, sans-serif;">
    <form id="form1" runat="server">
        <h2>Something went wrong</h2>
        <p>The request could not be completed.</p>
        <p><a href="<%= ResolveUrl("~/login.aspx") %>">Back to sign in</a></p>
    </form>
</body>
</html>
