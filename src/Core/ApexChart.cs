/*
 * Declares a chart-type enum with a single member, a model that pairs a ChartConfig with an id
 * string, and a pie configuration. The pie configuration adds a legend, a title, labels, data
 * labels and a flat decimal series to the inherited chart object. Its constructor creates every
 * member except labels, so SetTitle and AddDataset can write into them straight away.
 */
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Peach.Dashboard.KPI.Core
{

    public enum ChartType
    {
        Line = 0,
    }
}

namespace Peach.Dashboard.KPI.Core.Apex
{
    public class ApexModel
    {
        public ChartConfig config { get; set; }

        public string id { get; set; }
    }


    /// <summary>
    /// Setup Pie chart
    /// </summary>
    public class ApexPieConfig : ChartConfig
    {
        public Legend legend { get; set; }

        public List<decimal> series { get; set; }

        public Title title { get; set; }

        /// <summary>
        /// The constructor does not create this list, so it stays null until assigned.
        /// </summary>
        public List<string> labels { get; set; }

        public DataLables dataLabels { get; set; }

        public ApexPieConfig()
        {
            // Init chart object
            this.chart = new Apex.Chart();
            title = new Title();
            series = new List<decimal>();
            dataLabels = new DataLables();
            dataLabels.enabled = true;
            legend = new Legend();
            legend.show = true;
        }

        /// <summary>
        /// Pie Chart title
        /// </summary>
        /// <param name="title"></param>
        /// <param name="align"></param>
        public void SetTitle(string title, string align = "top")
        {
            // Writes into the Title created by the constructor instead of replacing it.
            this.title.text = title;
            this.title.align = align;
        }
        /// <summary>
        /// Pass in data, corresponding with labels
        /// </summary>
        /// <param name="data"></param>
        /// <param name="title"></param>
        public void AddDataset(decimal[] data, string title = null)
        {

        
            // Appends to the one flat list, so repeated calls extend it: adding [1, 2] and then
            // [3] leaves [1, 2, 3].
            series.AddRange(data);
        }

       
    }
}
