namespace IT_Project_2014
{
    public partial class Register_list
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Xml xml1;
    }
}
