/*
 * Base configuration holding the chart object; ApexPieConfig derives from it.
 */
using Newtonsoft.Json.Linq;

namespace Peach.Dashboard.KPI.Core
{
    public class ChartConfig
    {
        // Core chart object
        public Apex.Chart chart { get; set; }
    }
}
