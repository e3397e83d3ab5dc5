// Stand-in for System.Web.DynamicData.DynamicHyperLink, which Mono's System.Web.DynamicData lacks: a plain HyperLink.
namespace System.Web.DynamicData
{
    public class DynamicHyperLink : System.Web.UI.WebControls.HyperLink
    {
    }
}
