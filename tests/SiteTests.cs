/*
 * Exercises the registration site end to end through one shared Site fixture, so every test in the
 * class talks to the same server and data folder. Tests that depend on data call Reset first,
 * drive pages through Browser instances, and check both the rendered HTML and the XML files
 * written on disk. Organiser yields a browser already signed in and showing the page the sign-in
 * redirected to, so its next Post submits that page's form.
 */
using Xunit;

namespace IT_Project_2014.Tests;

public class SiteTests(Site site) : IClassFixture<Site>
{
    /// <summary>
    /// Closing message expected once every seat is taken.
    /// </summary>
    const string Full = "Rejestracja zakończona! Wszystkie miejsca zajętę!";

    Browser Visitor() => new(site);

    Browser Organiser()
    {
        var browser = Visitor();
        browser.Get("Adm_login.aspx");
        // Leaves the browser on the page returned after sign-in, which the link test expects to be
        // panel.aspx.
        browser.SignIn();
        return browser;
    }

    [Fact]
    public void Index_shows_title_and_description_from_settings()
    {
        site.Reset(10);
        var browser = Visitor();
        browser.Get("index.aspx");
        Assert.Equal("Zjazd", browser.Text("Label1_NazwaWydarzenia"));
        Assert.Equal("Opis zjazdu", browser.Text("TextBox_description"));
    }

    [Fact]
    public void Registrations_are_appended_with_ids_1_and_2_and_redirect_to_success_page()
    {
        site.Reset(10);
        var browser = Visitor();
        foreach (var name in new[] { "Jan", "Anna" })
        {
            browser.Get("index.aspx");
            browser.Register(name, "Kowalski", name + "@example.com");
            Assert.EndsWith("/RegisterSuccess.html", browser.Url);
        }
        // Starting from an empty list, the two registrations must get ids 1 and 2 in order.
        Assert.Equal(["1", "2"], site.Ids());
        Assert.Contains("<name>Anna</name>", site.Read("Register_List.xml"));
    }

    [Theory]
    [InlineData("", "jan@example.com", "Podaj imię")]
    [InlineData("Jan", "jan(at)example.com", "Niepoprawny adres e-mail")]
    public void Invalid_form_registers_nobody_and_shows_validator_message(string name, string email, string message)
    {
        site.Reset(10);
        var browser = Visitor();
        browser.Get("index.aspx");
        Assert.Contains(message, browser.Register(name, "Kowalski", email));
        // A rejected form must leave the list file without any item.
        Assert.Empty(site.Ids());
    }

    [Fact]
    public void Full_event_shows_closing_message_and_a_stale_form_registers_nobody()
    {
        // Capacity 2 with one item leaves exactly one seat; late loads its form before that seat
        // is taken.
        site.Reset(2, "Jan");
        var late = Visitor();
        late.Get("index.aspx");
        var first = Visitor();
        first.Get("index.aspx");
        first.Register("Anna", "Nowak", "anna@example.com");
        Assert.Contains(Full, first.Get("index.aspx"));
        // Once full, index no longer renders the name field.
        Assert.DoesNotContain("TextBox1_Imie", first.Page);
        // The stale form posted after the event filled must be refused, keeping the ids at 1 and
        // 2.
        Assert.Contains(Full, late.Register("Ewa", "Nowak", "ewa@example.com"));
        Assert.Equal(["1", "2"], site.Ids());
        site.Reset(5);
        // Twelve visitors each load a form before any of them posts, then all post at once; with
        // capacity 5 exactly ids 1 to 5 must result, so concurrent appends may neither exceed the
        // limit nor repeat an id.
        var crowd = Enumerable.Range(0, 12).Select(_ => Visitor()).ToList();
        crowd.ForEach(visitor => visitor.Get("index.aspx"));
        Parallel.ForEach(crowd, visitor => visitor.Register("Jan", "Nowak", "jan@example.com"));
        Assert.Equal(["1", "2", "3", "4", "5"], site.Ids());
    }

    [Fact]
    public void Link_on_index_leads_to_sign_in_and_organiser_to_panel()
    {
        var browser = Visitor();
        browser.Get("index.aspx");
        // The sign-in page is recognised by the Login1$UserName field.
        browser.Get(browser.Href("DynamicHyperLink1"));
        Assert.Contains("Login1$UserName", browser.Page);
        browser.SignIn();
        Assert.EndsWith("/panel.aspx", browser.Url);
        Assert.Equal("admin", browser.Text("LoginName1"));
    }

    [Fact]
    public void Wrong_password_shows_failure_text_and_stays_signed_out()
    {
        var browser = Visitor();
        browser.Get("Adm_login.aspx");
        Assert.Contains("Nieprawidłowa nazwa użytkownika lub hasło.", browser.SignIn("zle-haslo"));
        // After a failed sign-in there is no session, so panel.aspx still serves the sign-in form.
        Assert.Contains("Login1$UserName", browser.Get("panel.aspx"));
    }

    [Theory]
    [InlineData("panel.aspx")]
    [InlineData("Register_list.aspx")]
    public void Organiser_pages_show_sign_in_form_to_visitors(string page)
    {
        site.Reset(3, "Jan");
        var html = Visitor().Get(page);
        Assert.Contains("Login1$UserName", html);
        Assert.DoesNotContain("Jan@example.com", html);
    }

    [Fact]
    public void Panel_shows_taken_total_and_free_seats()
    {
        site.Reset(3, "Jan");
        var browser = Organiser();
        // Capacity 3 with one item: taken 1, total 3, free 3 - 1 = 2.
        Assert.Equal(("1", "3", "2"), (browser.Text("Label_MiejscaZajete"), browser.Text("Label_MiejscaWszystkie"), browser.Text("Label_MiejscaWolne")));
        site.Reset(1, "Jan");
        browser.Get("panel.aspx");
        // With capacity 1 and one item, free reaches 0 and the label switches to this message.
        Assert.Equal("Brak wolnych miejsc. Rejestracja zakończona!", browser.Text("Label_MiejscaWolne"));
    }

    [Fact]
    public void Load_fills_fields_from_settings()
    {
        site.Reset(3);
        var browser = Organiser();
        browser.Post(("Button1_Wczytaj", "Wczytaj ustawienia"));
        Assert.Equal("Dane zostały wczytane", browser.Text("Label1_Info"));
        Assert.Contains("value=\"Zjazd\"", browser.Page);
        Assert.Contains("value=\"3\"", browser.Page);
        Assert.Equal("Opis zjazdu", browser.Text("TextBox2_OpisWydarzenia"));
    }

    [Fact]
    public void Save_writes_encoded_settings_and_index_shows_them_decoded()
    {
        site.Reset(3, "Jan");
        var browser = Organiser();
        // The second Post reuses the hidden fields from the page this save returns.
        browser.Post(("TextBox1_NazwaWydarzenia", "Zjazd & \"bal\""), ("TextBox2_OpisWydarzenia", "Nowy opis"),
            ("TextBox4_LiczbaUczestnikow", "5"), ("Button1_Zapisz", "Zapisz ustawienia"));
        Assert.Equal("Dane zostały pomyślnie zapisane.", browser.Text("Label1_Info"));
        Assert.Contains("color:Green", browser.Page);
        // New capacity 5 with Jan still listed: free 5 - 1 = 4.
        Assert.Equal(("5", "4"), (browser.Text("Label_MiejscaWszystkie"), browser.Text("Label_MiejscaWolne")));
        Assert.Contains("value=\"Przwywróć ustawienia\" id=\"Button1_Wczytaj\"", browser.Page);
        // The file holds the title HTML-encoded and then XML-escaped again; Text decodes one
        // level, so index must emit it encoded exactly once.
        Assert.Contains("<title>Zjazd &amp;amp; &amp;quot;bal&amp;quot;</title>", site.Read("Register_Settings.xml"));
        // A non-numeric capacity must be rejected and leave the saved value at 5.
        browser.Post(("TextBox4_LiczbaUczestnikow", "abc"), ("Button1_Zapisz", "Zapisz ustawienia"));
        Assert.Equal("Liczba uczestników musi być liczbą całkowitą.", browser.Text("Label1_Info"));
        Assert.Contains("color:Red", browser.Page);
        Assert.Contains("<number>5</number>", site.Read("Register_Settings.xml"));
        var visitor = Visitor();
        visitor.Get("index.aspx");
        Assert.Equal("Zjazd & \"bal\"", visitor.Text("Label1_NazwaWydarzenia"));
        Assert.Equal("Nowy opis", visitor.Text("TextBox_description"));
    }

    [Fact]
    public void Clear_empties_list_and_ids_start_again_from_1()
    {
        site.Reset(10, "Jan", "Anna");
        var browser = Organiser();
        browser.Post(("Button1_Wyczysc", "Wyczyść listę"));
        Assert.Empty(site.Ids());
        Assert.Equal("0", browser.Text("Label_MiejscaZajete"));
        browser.Get("index.aspx");
        // Numbering is expected to restart at 1 once the list is empty.
        browser.Register("Ewa", "Nowak", "ewa@example.com");
        Assert.Equal(["1"], site.Ids());
    }

    [Fact]
    public void Sign_out_shows_sign_in_form_again()
    {
        site.Reset(3);
        var browser = Organiser();
        // Overrides the hidden __EVENTTARGET so the postback is handled as a click on the sign-out
        // control.
        browser.Post(("__EVENTTARGET", "LoginStatus1$ctl00"));
        Assert.Contains("Login1$UserName", browser.Get("panel.aspx"));
    }

    [Fact]
    public void Register_list_from_panel_link_shows_participants_in_order()
    {
        site.Reset(10, "Jan", "Anna");
        var browser = Organiser();
        var html = browser.Get(browser.Href("DynamicHyperLink1"));
        Assert.Matches("<th>Id</th>\\s*<th>Imię</th>\\s*<th>Nazwisko</th>\\s*<th>E-mail</th>", html);
        // Rows must follow file order, Jan then Anna, with surname Nowak from Reset.
        Assert.Matches("<td>1</td>\\s*<td>Jan</td>\\s*<td>Nowak</td>\\s*<td>Jan@example.com</td>[\\s\\S]*<td>2</td>\\s*<td>Anna</td>", html);
        site.Reset(10);
        // The list is read again on this request, so after an empty Reset no data cells remain.
        Assert.DoesNotContain("<td>", browser.Get("Register_list.aspx"));
    }
}
