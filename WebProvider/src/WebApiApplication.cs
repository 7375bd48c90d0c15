/*
 * At application start, hands the global Web API configuration to WebApiConfig.Register.
 */
using System.Web.Http;
using System.Web.Routing;

namespace WebProvider
{
    public class WebApiApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            GlobalConfiguration.Configure(WebApiConfig.Register);
        }
    }
}
