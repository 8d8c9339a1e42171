/*
 * A banner KPI whose constructor, on its first call in the process, starts an endless background
 * loop. About once a second, the loop pushes the current time to every connection in
 * DashboardHub.ClientConnections. GetData gives the banner's initial value under the same
 * "spnTime" key that the loop updates.
 */
using Microsoft.AspNetCore.SignalR;
using Peach.Dashboard.KPI.Core;
using Peach.Dashboard.KPI.Hubs;

namespace LansaTia.Portal.Views.Dashboard
{

    /// <summary>
    /// Banner widget displaying the current time, pushed to connected dashboards every second.
    /// </summary>
    public class TimeReport : KPIData
    {
        private readonly Microsoft.AspNetCore.Http.IHttpContextAccessor _httpContextAccessor;

        public static bool timeractive { get; set; }
        private static readonly object timerlock = new object();
        private IHubContext<DashboardHub> _hubcontext { get; set; }

        public TimeReport(IHubContext<DashboardHub> hubcontext, Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor)
        {
            _hubcontext = hubcontext;
            _httpContextAccessor = httpContextAccessor;
            KPITitle = "Current Time Widget";

            KPIDescription = "";
            KpiType = KpiTypes.Banner;
            // Role 0 makes IsAllowed pass for any user type.
            AllowedUserRoles = new List<int> { 0 };
            bool starttimer;
            // Instances are created many times, at controller discovery and on each view request.
            // Reading and setting timeractive together under the lock lets only one constructor
            // start the loop.
            lock (timerlock) { starttimer = !timeractive; timeractive = true; }
            if (starttimer)
            {
                Task.Run(() =>
                {
                    while (true)
                    {

                        // It iterates a copy, so hub connects and disconnects can't break the
                        // enumeration. Removals below go to the live dictionary instead.
                        var dashboards = DashboardHub.CopyConnections();
                        var updates = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("spnTime", DateTime.Now.ToString("HH:mm:ss")) };
                        foreach (var dashboard in dashboards)
                        {
                            try
                            {

                                if (dashboard.Value != null)
                                {
                                    foreach (var connection in dashboard.Value)
                                    {
                                        try
                                        {
                                            // Wait blocks the loop until each send finishes, so
                                            // one pass takes one second plus all send times.
                                            hubcontext.Clients.Client(connection).SendAsync("kpidynamicUpdate", updates).Wait();

                                        }
                                        catch (Exception ex)
                                        {
                                            // This throws KeyNotFoundException if UpdateKpi has
                                            // already removed the dashboard. The outer catch then
                                            // skips that dashboard's remaining connections for
                                            // this pass.
                                            lock (DashboardHub.ClientConnections) { DashboardHub.ClientConnections[dashboard.Key].Remove(connection); }
                                        }
                                    }

                                }
                            }
                            catch (Exception ex) { }
                        }
                        Thread.Sleep(1000);
                    }
                });
            }


        }
        public override object GetData()
        {

            return new KpiBannerModel
            {
                Title = "Current Time",
                Description = DateTime.Now.ToString("HH:mm:ss"),
                bgcolor = "white",
                icon = "fas fa-clock",
                id = "spnTime"
            };
            
        }
    }
}
