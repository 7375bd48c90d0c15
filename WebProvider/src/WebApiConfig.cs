/*
 * Configures Web API at startup: JSON as the only formatter, attribute routes plus the
 * conventional api/{controller}/{id} route, and CORS open to any origin, header and method.
 */
using System.Net.Http.Formatting;
using System.Web.Http;
using System.Web.Http.Cors;

namespace WebProvider
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            //-- Web API formatters
            config.Formatters.Clear();
            config.Formatters.Add(new JsonMediaTypeFormatter());

            //-- Web API routes
            config.MapHttpAttributeRoutes();

            // The controller's GET action is reached as api/TestOrderResult, with PKDocOrder in
            // the query string.
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );

            var cors = new EnableCorsAttribute("*", "*", "*");
            config.EnableCors(cors);
        }
    }
}
