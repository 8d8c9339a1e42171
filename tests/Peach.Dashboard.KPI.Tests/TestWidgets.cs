using Peach.Dashboard.KPI.Core;

namespace Peach.Dashboard.KPI.Tests
{
    /// <summary>
    /// A widget as a host would write one, for a role that the anonymous user (UserType 0) lacks.
    /// </summary>
    public class ManagerOnlyKpi : KPIData
    {
        public ManagerOnlyKpi()
        {
            KPITitle = "Managers Only Widget";
            KpiType = KpiTypes.Banner;
            AllowedUserRoles = new List<int> { 5 };
        }
    }
}
