/*
 * A single dashboard KPI entry; every value is a string, and content may be null.
 */
namespace Peach.Dashboard.KPI.Models;

public class DashboardKpi
{
    public string w { get; set; }
    public string h { get; set; }
    public string x { get; set; }
    public string y { get; set; }
    public string id { get; set; }
    public string? content { get; set; }
}
