/*
 * Lists the kinds of KPI content, with explicit values from 0 to 3.
 */
namespace Peach.Dashboard.KPI.Core
{
    public enum KpiTypes
    {
        ApexCharts = 0,
        Html = 1,
        Banner = 2,
        Map = 3
    }
}
