using Microsoft.AspNetCore.Mvc;
using Peach.Dashboard.KPI.Helpers;

namespace Peach.Dashboard.KPI.Controllers
{

    /// <summary>
    /// Proxies calls from a browser to retrieve resources. 
    /// </summary>
    public class ResourceController : Controller
    {

        /// <summary>
        /// Requesting an embeded resources by name
        /// </summary>
        /// <param name="id">The full name of the embeded resource, ie Peach.Dashboard.KPI.Resources.KpiBanner.cs</param>
        /// <returns></returns>
        public ActionResult Get(string id)
        {

            var stream = EmbeddedResourceLoader.GetEmbeddedResourceStream(id);

            if (id.Contains(".css"))
                return File(stream, "text/css", id);

            return File(stream, "application/javascript", id);
        }
    }
}
