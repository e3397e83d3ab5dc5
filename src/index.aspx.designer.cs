namespace IT_Project_2014
{
    public partial class WebForm3
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label Label1_NazwaWydarzenia;

        protected global::System.Web.UI.WebControls.TextBox TextBox_description;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl register_container;

        protected global::System.Web.UI.WebControls.TextBox TextBox1_Imie;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

        protected global::System.Web.UI.WebControls.TextBox TextBox2_Nazwisko;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;

        protected global::System.Web.UI.WebControls.TextBox TextBox3_Email;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;

        protected global::System.Web.UI.WebControls.Button Button1_Rejestruj;

        protected global::System.Web.DynamicData.DynamicHyperLink DynamicHyperLink1;
    }
}
