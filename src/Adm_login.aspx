<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Adm_login.aspx.cs" Inherits="IT_Project_2014.WebForm2" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Logowanie organizatora</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Login ID="Login1" runat="server" TitleText="Logowanie organizatora"
            UserNameLabelText="Nazwa użytkownika:" PasswordLabelText="Hasło:" RememberMeText="Zapamiętaj mnie"
            LoginButtonText="Zaloguj" FailureText="Nieprawidłowa nazwa użytkownika lub hasło."
            UserNameRequiredErrorMessage="Podaj nazwę użytkownika." PasswordRequiredErrorMessage="Podaj hasło." />
    </form>
</body>
</html>
