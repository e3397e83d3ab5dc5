<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="panel.aspx.cs" Inherits="IT_Project_2014.WebForm1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Panel organizatora</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>Zalogowany: <asp:LoginName ID="LoginName1" runat="server" />
            <asp:LoginStatus ID="LoginStatus1" runat="server" LogoutText="Wyloguj" /></p>
        <p><asp:Label ID="Label1_Info" runat="server" /></p>
        <p>Miejsca zajęte: <asp:Label ID="Label_MiejscaZajete" runat="server" /><br />
            Wszystkie miejsca: <asp:Label ID="Label_MiejscaWszystkie" runat="server" /><br />
            Wolne miejsca: <asp:Label ID="Label_MiejscaWolne" runat="server" /></p>
        <p>Nazwa wydarzenia:<br />
            <asp:TextBox ID="TextBox1_NazwaWydarzenia" runat="server" Columns="60" OnTextChanged="Input_TextChanged" /></p>
        <p>Opis wydarzenia:<br />
            <asp:TextBox ID="TextBox2_OpisWydarzenia" runat="server" TextMode="MultiLine" Rows="6" Columns="60" OnTextChanged="Input_TextChanged" /></p>
        <p>Liczba uczestników:<br />
            <asp:TextBox ID="TextBox4_LiczbaUczestnikow" runat="server" OnTextChanged="Input_TextChanged" /></p>
        <asp:Button ID="Button1_Wczytaj" runat="server" Text="Wczytaj ustawienia" OnClick="Button1_Wczytaj_Click" />
        <asp:Button ID="Button1_Zapisz" runat="server" Text="Zapisz ustawienia" OnClick="Button1_Zapisz_Click" />
        <asp:Button ID="Button1_Wyczysc" runat="server" Text="Wyczyść listę" OnClick="Button1_Wyczysc_Click" />
        <p><asp:DynamicHyperLink ID="DynamicHyperLink1" runat="server" NavigateUrl="Register_list.aspx">Lista zarejestrowanych</asp:DynamicHyperLink></p>
    </form>
</body>
</html>
