namespace IT_Project_2014
{
    public partial class WebForm1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label Label1_Info;

        protected global::System.Web.UI.WebControls.LoginName LoginName1;

        protected global::System.Web.UI.WebControls.LoginStatus LoginStatus1;

        protected global::System.Web.UI.WebControls.Label Label_MiejscaWolne;

        protected global::System.Web.UI.WebControls.Label Label_MiejscaZajete;

        protected global::System.Web.UI.WebControls.Label Label_MiejscaWszystkie;

        protected global::System.Web.UI.WebControls.TextBox TextBox1_NazwaWydarzenia;

        protected global::System.Web.UI.WebControls.TextBox TextBox2_OpisWydarzenia;

        protected global::System.Web.UI.WebControls.TextBox TextBox4_LiczbaUczestnikow;

        protected global::System.Web.UI.WebControls.Button Button1_Wczytaj;

        protected global::System.Web.UI.WebControls.Button Button1_Zapisz;

        protected global::System.Web.UI.WebControls.Button Button1_Wyczysc;

        protected global::System.Web.DynamicData.DynamicHyperLink DynamicHyperLink1;
    }
}
