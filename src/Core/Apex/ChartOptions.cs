/*
 * Small option objects that Newtonsoft.Json writes under their property names as declared. Stroke
 * and Xaxis set defaults in their constructors, and the others start at language defaults.
 */
using Newtonsoft;
using Newtonsoft.Json;

using System.Collections.Generic;

namespace Peach.Dashboard.KPI.Core.Apex
{
    public class DataLables
    {
        public bool enabled { get; set; }

        /// <summary>
        /// Dropped from the JSON when null, so an unset list emits no enabledOnSeries key at all.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<int> enabledOnSeries { get; set; }
    }
    public class Labels
    {
        public bool show { get; set; }
    }

    public class Zoom
    {
        public bool enabled { get; set; }
    }

    public class Sparkline
    {
        public bool enabled { get; set; }
    }

    public class Legend
    {
        public bool show { get; set; }
        /// <summary>
        /// A null position is left out of the output rather than written as null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string position { get; set; }
    }

    public class Stroke
    {
        public string curve { get; set; }
        public double width { get; set; }

        public Stroke()
        {
            curve = "smooth";
            width = 1;
        }
    }
    public class Bar
    {
        public int borderRadius { get; set; }

        public bool horizontal { get; set; }
    }
    public class Xaxis
    {
        public List<string> categories { get; set; }

        public bool show { get; set; }

        public Xaxis()
        {
            show = true;
            // Starts empty, so categories serializes as an empty array and can be added to right
            // away.
            categories = new List<string>();
        }
    }

    public class Title
    {
        public string text { get; set; }

        public string align { get; set; }
    }
}
