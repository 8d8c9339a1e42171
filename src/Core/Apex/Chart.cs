/*
 * Holds the top-level chart settings; the constructor turns zoom off and sets the height to
 * "100%", while type stays null and stacked stays false.
 */
using Newtonsoft;
using Newtonsoft.Json;

namespace Peach.Dashboard.KPI.Core.Apex
{
    public class Chart
    {
        public string type { get; set; }



        public Zoom zoom { get; set; } 

        public string height { get; set; }

        public bool stacked { get; set; }

        public Chart()
        {
            zoom = new Zoom();
            zoom.enabled = false;
            height = "100%";
        }
    }
}
