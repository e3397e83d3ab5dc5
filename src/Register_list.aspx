<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Register_list.aspx.cs" Inherits="IT_Project_2014.Register_list" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Lista zarejestrowanych</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Xml ID="xml1" runat="server" />
    </form>
</body>
</html>
