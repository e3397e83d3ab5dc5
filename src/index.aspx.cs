using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace IT_Project_2014
{
    public partial class WebForm3 : System.Web.UI.Page
    {
        /// <summary>
        /// Public sign-up page.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadDescription();
            
            // The full-house check runs on page load; Button1_Rejestruj_Click checks the seats
            // again, so a form posted after the last seat was taken registers nobody.
            if (Global.GetRegisteredCount() >= Global.GetMaxRegisteredCount() )
            {
                // Replaces the form markup with a message, so there is no register button left to
                // post.
                register_container.InnerHtml = "Rejestracja zakończona! Wszystkie miejsca zajętę!";
            }

        }

        protected void LoadDescription()
        {
            Label1_NazwaWydarzenia.Text = Server.HtmlDecode(Global.LoadVariableFromXml("title"));
            TextBox_description.Text = Server.HtmlDecode(Global.LoadVariableFromXml("description"));
        }

        private void EditXmlContent(XmlDataSource doc, string tag, string value)
        {
        }

        protected void Button1_Rejestruj_Click(object sender, EventArgs e)
        {
            // Registers only while a seat is free and the required-field and e-mail validators pass
            // on the server. The list lock is held from the seat check to the save.
            lock (Global.listLock)
            {
                if (Global.GetRegisteredCount() < Global.GetMaxRegisteredCount() && Page.IsValid)
                {
                    Global.AddToRegisteredList(TextBox1_Imie.Text, TextBox2_Nazwisko.Text, TextBox3_Email.Text);
                    // Redirects after saving so that refreshing the page does not post the form again.
                    Response.Redirect("RegisterSuccess.html");
            
                }
            }
        }
    }
}
