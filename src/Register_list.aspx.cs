/*
 * Shows the registration list only to signed-in users, turning the list XML into HTML through an
 * XSL stylesheet on an Xml control.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.Xml.Xsl;

namespace IT_Project_2014
{
    public partial class Register_list : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!this.User.Identity.IsAuthenticated)
            {
                // Server.Transfer ends this page's processing, so an anonymous request never
                // reaches LoadRegisterList.
                Server.Transfer("Adm_login.aspx");
            }
            LoadRegisterList();
        }


        public void LoadRegisterList()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Server.MapPath("Register_List.xml"));
           
            XslTransform trans = new XslTransform();
            trans.Load(Server.MapPath("Register_List_Style.xsl"));

            // The control runs the transform when it renders, not here.
            xml1.Document = doc;
            xml1.Transform = trans;
        }
    }
}
