/*
 * Wraps the bar settings; bar stays null until a caller assigns one.
 */
using Newtonsoft;

namespace Peach.Dashboard.KPI.Core.Apex
{
    public class PlotOptions
    {
        public Bar bar { get; set; }
    }
}
