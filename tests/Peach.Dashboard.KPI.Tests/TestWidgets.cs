/*
 * Test widgets that the tests reach through the dashboard routes by type name: each subclasses
 * KPIData and sets its title and widget type in the constructor, and the chart and map widgets
 * override GetData to return the model that the view and config routes serialize.
 */
using Peach.Dashboard.KPI.Core;
using Peach.Dashboard.KPI.Core.Apex;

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
            // With 5 as the only allowed role, a user of type 0 gets 403 from the view and config
            // routes.
            AllowedUserRoles = new List<int> { 5 };
        }
    }

    /// <summary>
    /// A chart widget whose filters come from the query string.
    /// </summary>
    public class SalesChartKpi : KPIData
    {
        /// <summary>
        /// These have no initializers, so a request without query string values leaves them at C#
        /// defaults, which the title then shows.
        /// </summary>
        public DateTime From { get; set; }
        public int Months { get; set; }
        public bool Cumulative { get; set; }
        public string Region { get; set; }

        public SalesChartKpi()
        {
            KPITitle = "Sales Chart";
            KpiType = KpiTypes.ApexCharts;
        }

        public override object GetData()
        {
            var config = new ApexConfig();
            config.chart.type = "bar";
            // The title packs all four filters so a test can read them back, e.g. From=2024-01-31,
            // Months=3, Cumulative=true and Region=North give "North 3 2024-01-31 True".
            config.SetTitle($"{Region} {Months} {From:yyyy-MM-dd} {Cumulative}");
            config.AddDataset(new decimal[] { 12.5m, 40m }, "Sales");
            return new ApexModel { id = "salesChart", config = config };
        }
    }

    public class SharePieKpi : KPIData
    {
        public SharePieKpi()
        {
            KPITitle = "Share Pie";
            KpiType = KpiTypes.ApexCharts;
        }

        public override object GetData()
        {
            var config = new ApexPieConfig();
            config.chart.type = "pie";
            // No series name is passed, and the pie's series is written as a flat array of values.
            config.AddDataset(new decimal[] { 30m, 70m });
            return new ApexModel { id = "sharePie", config = config };
        }
    }

    public class OfficesMapKpi : KPIData
    {
        public OfficesMapKpi()
        {
            KPITitle = "Offices Map";
            KpiType = KpiTypes.Map;
        }

        public override object GetData()
        {
            // center is one "lat,lng" string, unlike the marker's separate lat and lng.
            var map = new MapModel { id = "officesMap", center = "51.5,-0.1", zoom = 5, minZoom = 2 };
            // The id "office" is what the marker's icon field below refers to.
            map.Icons.Add(new MapMarkerIcon("office", "/office.png"));
            map.Markers.Add(new MapMarkerModel { name = "London office", lat = "51.5", lng = "-0.12", title = "London", icon = "office" });
            return map;
        }
    }
}
