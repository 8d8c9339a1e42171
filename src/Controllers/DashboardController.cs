using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Primitives;
using Peach.Dashboard.KPI.Core;
using Peach.Dashboard.KPI.Hubs;
using System.Reflection;
using System.Text;

namespace Peach.Dashboard.KPI.Controllers
{

    /// <summary>
    /// The controller contains a list of actions that handle the methods for the Dashboard page, as well as an action for a user to pick additional Kpi widgets onto
    /// their dashboard.
    /// </summary>
    public class DashboardController : Controller
    {
        private readonly IServiceProvider _provider;
        private readonly IHubContext<DashboardHub> _hubcontext;

        public static Dictionary<string, KPIData> Kpis = new Dictionary<string, KPIData>();

        public DashboardController(IServiceProvider provider, IHubContext<DashboardHub> hubContext)
        {
            _provider = provider;
            _hubcontext = hubContext;
            //not ideal to load this in the constructor because it may be called many times. We check to ensure this is initialized before attemping to reload it.
            if (Kpis.Any()) { return; }

            var kpis = new Dictionary<string, KPIData>();
            try
            {

                var types = new List<Type>();
                Func<Type, bool> isWidget = x => typeof(KPIData).IsAssignableFrom(x) && !x.IsInterface && !x.IsAbstract;
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    try
                    {
                        types.AddRange(assembly.GetTypes().Where(isWidget));
                    }
                    catch (ReflectionTypeLoadException ex)
                    {
                        types.AddRange(ex.Types.Where(x => x != null && isWidget(x)));
                    }
                    catch (Exception ex) { }
                }


                foreach (var type in types)
                {
                    var obj = (KPIData)ActivatorUtilities.CreateInstance(provider, type);

                    if (obj.KPITitle != null)
                    {
                        try
                        {
                            kpis.Add(type.FullName, obj);
                        }
                        catch (Exception e)
                        {
                        }
                    }
                }
                Kpis = kpis;
            }
            catch (ReflectionTypeLoadException ex)
            {
                var sb = new StringBuilder();
                foreach (Exception exSub in ex.LoaderExceptions)
                {
                    sb.AppendLine(exSub.Message);
                    if (exSub is FileNotFoundException exFileNotFound)
                    {
                        if (!string.IsNullOrEmpty(exFileNotFound.FusionLog))
                        {
                            sb.AppendLine("Fusion Log:");
                            sb.AppendLine(exFileNotFound.FusionLog);
                        }
                    }
                    sb.AppendLine();
                }
                string errorMessage = sb.ToString();
            }

        }

        public virtual ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Used by the dashboard to retrieve KPiA and load KPI widgets.
        /// </summary>
        /// <param name="id">A string matching the Kpi name. ie, Peach.Enterprise.ReportLibrary.SamplesKpi.
        /// This is the same value the GetKPIModal method sends to the dashboard to render the widget.  In this example SamplesKpi.cs would implement the GetKPIView 
        /// method and return a render of the view for the KpiType of choice. The view itself is passed in through the id parameter, and a call to the data is returned using GetData()
        /// </param>
        /// <returns></returns>
        public ActionResult GetKPIView(string id)
        {

            id = id.Replace("_", ".");
            if (!Kpis.ContainsKey(id))
            {
                return NotFound();
            }
            if (!IsAllowed(Kpis[id]))
            {
                return StatusCode(StatusCodes.Status403Forbidden);
            }

            var obj = (KPIData)ActivatorUtilities.CreateInstance(_provider, Kpis[id].GetType());

            foreach (var property in obj.GetType().GetProperties())
            {
                try
                {
                    var value = this.Request.Query[property.Name];
                    if (value.FirstOrDefault() == null || value.FirstOrDefault() == "")
                    {
                        continue;
                    }
                    if (property.PropertyType == typeof(DateTime))
                    {
                        property.SetValue(obj, DateTime.Parse(value.FirstOrDefault()));
                    }
                    else if (property.PropertyType == typeof(long))
                    {
                        property.SetValue(obj, Convert.ToInt64(value.FirstOrDefault()));

                    }
                    else if (property.PropertyType == typeof(int))
                    {
                        property.SetValue(obj, Convert.ToInt32(value.FirstOrDefault()));


                    }
                    else if (property.PropertyType == typeof(int?))
                    {
                        property.SetValue(obj, Convert.ToInt32(value.FirstOrDefault()));
                    }
                    else if (property.PropertyType == typeof(bool))
                    {
                        try
                        {
                            property.SetValue(obj, Convert.ToBoolean(value.FirstOrDefault()));
                        }
                        catch (Exception ex)
                        {
                            property.SetValue(obj, null);

                        }
                    }
                    else
                    {
                        property.SetValue(obj, value.FirstOrDefault());
                    }




                }
                catch (Exception e)
                {

                }
            }
            switch (obj.KpiType)
            {
                case KpiTypes.ApexCharts:
                    return View("apexchart", obj.GetData());
                case KpiTypes.Html:
                    return View(id.Split('.').Last(), obj.GetData());
                case KpiTypes.Banner:
                    return View("KpiBanner", obj.GetData());
                case KpiTypes.Map:
                    return View("Map", obj.GetData());
                default:
                    return null;
            }

        }
        /// <summary>
        /// An action that is used by the dashboard as a modal to allow a user to pick additional widgets to add to their Dashboard.
        /// </summary>
        /// <returns></returns>
        public ActionResult GetKPIModal()
        {
            return View(Kpis.Where(x => IsAllowed(x.Value)).Select(x => new KpiModule(x.Value, x.Key)));
        }

        /// <summary>
        /// Whether the user's UserType is one of the Kpi's allowed roles, or the Kpi is open to all roles.
        /// </summary>
        private bool IsAllowed(KPIData kpi)
        {
            var userType = Convert.ToInt32(this.User.FindFirst("UserType")?.Value);
            return kpi.AllowedUserRoles.Count() == 0 || kpi.AllowedUserRoles.Contains(0) || kpi.AllowedUserRoles.Contains(userType);
        }

        /// <summary>
        /// Called by the dashboard to refresh data for an already loaded Kpi.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult GetConfig(string id)
        {
            id = id.Replace("_", ".");
            if (!Kpis.ContainsKey(id))
            {
                return NotFound();
            }
            if (!IsAllowed(Kpis[id]))
            {
                return StatusCode(StatusCodes.Status403Forbidden);
            }
            var kpi = (KPIData)ActivatorUtilities.CreateInstance(_provider, Kpis[id].GetType());
            var data = kpi.GetData();
            kpi.Dispose();

            return Json(data);
        }


    }
}
