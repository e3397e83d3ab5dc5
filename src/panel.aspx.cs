/*
 * Admin panel behind the same sign-in check as the list page. It shows taken, total and free
 * seats. It lets the admin reload, edit and save the event title, description and seat limit in
 * the settings file, or empty the registration list. Settings are HTML-encoded on save and decoded
 * on load, and each save or clear recomputes the seat counts in the same response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Xml.Xsl;

namespace IT_Project_2014
{
    public partial class WebForm1 : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // Anonymous visitors are transferred to the login page before any seat count is read.
            if (!this.User.Identity.IsAuthenticated)
            {
                Server.Transfer("Adm_login.aspx");
            }
            Debug.Write("Funkcja LOAD\n");

            LoadMiejsca();

        }


        protected void LoadMiejsca()
        {

            // Taken seats are the number of item elements in the list file.
            Label_MiejscaZajete.Text = Global.GetRegisteredCount().ToString();
            Label_MiejscaWszystkie.Text = Server.HtmlDecode(Global.LoadVariableFromXml("number"));

            // Throws if the saved "number" is not an integer, for example after the settings file
            // was edited by hand.
            int miejscaW = Convert.ToInt32(Server.HtmlDecode(Global.LoadVariableFromXml("number"))) - Convert.ToInt32(Label_MiejscaZajete.Text);
            // Free seats are the limit minus the taken seats. For example, a limit of 20 with 23
            // taken gives -3, which is shown as the closed message rather than as a number. This
            // covers a limit lowered below the current count.
            if (miejscaW <= 0)
            {
                Label_MiejscaWolne.Text = "Brak wolnych miejsc. Rejestracja zakończona!";
            }
            else
            {
                Label_MiejscaWolne.Text = miejscaW.ToString();
            }
        }


        private void AddXmlContent(XmlDocument doc, XmlElement element, string tag, string value)
        {
            // Appends the tag with value as text under element; the text node is escaped when the
            // document is saved.
            XmlElement newElem = doc.CreateElement(tag);
            XmlText newText = doc.CreateTextNode(value);

            element.AppendChild(newElem);
            newElem.AppendChild(newText);
        }

        private void AddInfo(string content, int type = 0)
        {
            // Type 0 (the default) means success in green, 1 means error in red, and any other
            // value gives black.
            Label1_Info.Text = content;
            switch (type)
            {
                case 0:
                    Label1_Info.ForeColor = System.Drawing.Color.Green;
                    break;
                case 1:
                    Label1_Info.ForeColor = System.Drawing.Color.Red;
                    break;
                default:
                    Label1_Info.ForeColor = System.Drawing.Color.Black;
                    break;
            }

        }

        protected void Button1_Zapisz_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }

        protected void SaveSettings()
        {
            int liczba;
            // Every page converts the limit with Convert.ToInt32, so a value that is not a whole
            // number is refused and nothing is saved.
            if (!int.TryParse(TextBox4_LiczbaUczestnikow.Text, out liczba))
            {
                AddInfo("Liczba uczestników musi być liczbą całkowitą.", 1);
                return;
            }

            // SelectSingleNode returns null for a missing node and setting InnerText on it throws,
            // so the file must already hold all three settings.
            XmlDocument doc = new XmlDocument();

            doc.Load(Global.settingsPath);

            XmlNode xNode;
            xNode = doc.SelectSingleNode("/settings/title");
            // Readers call HtmlDecode on what LoadVariableFromXml returns, so the encoding
            // round-trips.
            xNode.InnerText = Server.HtmlEncode(TextBox1_NazwaWydarzenia.Text);

            xNode = doc.SelectSingleNode("/settings/description");
            xNode.InnerText = Server.HtmlEncode(TextBox2_OpisWydarzenia.Text);

            xNode = doc.SelectSingleNode("/settings/number");
            // Encoding leaves a whole number unchanged, so readers can convert it directly.
            xNode.InnerText = Server.HtmlEncode(TextBox4_LiczbaUczestnikow.Text);

            doc.Save(Global.settingsPath);
            AddInfo("Dane zostały pomyślnie zapisane.");
            // Refreshes the labels so the free seats reflect the new limit.
            LoadMiejsca();
        }

        protected void Button1_Wczytaj_Click(object sender, EventArgs e)
        {
            LoadSettings();
            AddInfo("Dane zostały wczytane");
        }

        protected void Input_TextChanged(object sender, EventArgs e)
        {
            // Changing an input relabels the load button, since loading now would replace the
            // edits.
            Button1_Wczytaj.Text = "Przwywróć ustawienia";
        }


        /// <summary>
        /// A setting missing from the file shows the placeholder text from LoadVariableFromXml.
        /// </summary>
        public void LoadSettings()
        {
            TextBox1_NazwaWydarzenia.Text = Server.HtmlDecode(Global.LoadVariableFromXml("title"));

            TextBox2_OpisWydarzenia.Text = Server.HtmlDecode(Global.LoadVariableFromXml("description"));

            TextBox4_LiczbaUczestnikow.Text = Server.HtmlDecode(Global.LoadVariableFromXml("number"));
        }

        protected void Button1_Wyczysc_Click(object sender, EventArgs e)
        {
            // Removes everything under the list root, so the recount shows zero taken.
            Global.CleanRegisterList();
            LoadMiejsca();
        }
    }
}
