using Microsoft.AspNetCore.SignalR;

namespace Peach.Dashboard.KPI.Hubs
{

    /// <summary>
    /// Part of the KPI Framework. Handles initializing a client when they load the Dashboard. Connects them to receive server side updates
    /// and maps their dashboard id to their client Id.
    /// </summary>
    public class DashboardHub : Microsoft.AspNetCore.SignalR.Hub
    {
        public static Dictionary<long, List<string>> ClientConnections = new Dictionary<long, List<string>>();

        public static IHubContext<DashboardHub> context { get; set; }

        public DashboardHub(IHubContext<DashboardHub> hubcontext)
        {
            DashboardHub.context = hubcontext;
        }


        /// <summary>
        /// Called when the dashboard is first loaded by the user
        /// </summary>
        /// <param name="id">The id of the dashboard being loaded by the user. This is used to match updates for 
        /// certain dashboard ids rather than updating all users of any open dashboards</param>
        public void Init(long id)
        {

            lock (DashboardHub.ClientConnections)
            {
                if (!DashboardHub.ClientConnections.ContainsKey(id))
                {
                    try
                    {
                        DashboardHub.ClientConnections.Add(id, new List<string> { Context.ConnectionId });
                    }
                    catch (Exception ex)
                    {

                    }
                }
                else
                {
                    DashboardHub.ClientConnections[id].Add(Context.ConnectionId);
                }
            }
        }

        /// <summary>
        /// Called when a dashboard's connection closes; it gets no more updates.
        /// </summary>
        public override Task OnDisconnectedAsync(Exception? exception)
        {
            lock (DashboardHub.ClientConnections)
            {
                foreach (var connections in DashboardHub.ClientConnections.Values)
                {
                    connections.Remove(Context.ConnectionId);
                }
            }
            return base.OnDisconnectedAsync(exception);
        }

        /// <summary>
        /// A copy of ClientConnections, taken under its lock, that a loop can enumerate while clients connect and disconnect.
        /// </summary>
        public static Dictionary<long, List<string>> CopyConnections()
        {
            lock (ClientConnections) { return ClientConnections.ToDictionary(x => x.Key, x => x.Value?.ToList()); }
        }

        /// <summary>
        /// Called by a background process to signal to all dashboard connections that they need to reload thier data for kpiid
        /// </summary>
        /// <param name="KpiId">This string should match how the kpi is defined in the KPI widget class, ie its full type name</param>
        public static void UpdateKpi(string KpiId)
        {
            var dashboards = CopyConnections();
            foreach (var dashboard in dashboards)
            {
                try
                {
                    context.Clients.Clients(dashboard.Value).SendAsync("UpdateKpi", KpiId).Wait();


                }
                catch (Exception ex)
                {
                    lock (ClientConnections) { ClientConnections.Remove(dashboard.Key); }
                }
            }

        }
    }
}
