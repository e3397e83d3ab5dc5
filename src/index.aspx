<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="index.aspx.cs" Inherits="IT_Project_2014.WebForm3" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Rejestracja na wydarzenie</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1><asp:Label ID="Label1_NazwaWydarzenia" runat="server" /></h1>
        <asp:TextBox ID="TextBox_description" runat="server" TextMode="MultiLine" ReadOnly="true" Rows="6" Columns="60" />
        <div id="register_container" runat="server">
            <p>Imię:
                <asp:TextBox ID="TextBox1_Imie" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox1_Imie" ErrorMessage="Podaj imię" />
            </p>
            <p>Nazwisko:
                <asp:TextBox ID="TextBox2_Nazwisko" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox2_Nazwisko" ErrorMessage="Podaj nazwisko" />
            </p>
            <p>E-mail:
                <asp:TextBox ID="TextBox3_Email" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox3_Email" ErrorMessage="Podaj adres e-mail" Display="Dynamic" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox3_Email" ErrorMessage="Niepoprawny adres e-mail"
                    ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic" />
            </p>
            <asp:Button ID="Button1_Rejestruj" runat="server" Text="Zarejestruj" OnClick="Button1_Rejestruj_Click" />
        </div>
        <p><asp:DynamicHyperLink ID="DynamicHyperLink1" runat="server" NavigateUrl="Adm_login.aspx">Panel organizatora</asp:DynamicHyperLink></p>
    </form>
</body>
</html>
