/*
 * Wraps an optional sequence of dashboard KPI entries, which may be null.
 */
using Peach.Dashboard.KPI.Core;
using System.Collections.Generic;
using System.Security.Claims;

namespace Peach.Dashboard.KPI.Models
{
    public class DashboardKpiModel
    {
        public IEnumerable<DashboardKpi>? DashboardKpi { get; set; }
    }
}
