/*
 * Describes an ApexCharts chart as a serializable object, with lowercase property names that
 * become its JSON keys. The constructor creates every nested part except animations and
 * plotOptions, so SetTitle and AddDataset can write into them straight away. Each AddDataset call
 * appends one series, and adds a label only when it is given a title.
 */
using Peach.Dashboard.KPI.Models.PeachKPIFramework.Core.Apex;
using Newtonsoft.Json;

namespace Peach.Dashboard.KPI.Core.Apex
{
    //https://apexcharts.com/docs/options/chart/
    public class ApexConfig : ChartConfig
    {
        public List<Series> series { get; set; }

        public Chart chart { get; set; }

        public Stroke stroke { get; set; }

        public Title title { get; set; }

        public List<string> labels { get; set; }

        public Xaxis xaxis { get; set; }

        /// <summary>
        /// When serialized with Newtonsoft.Json, a null animations or plotOptions is left out of
        /// the JSON instead of being written as null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Animations? animations { get; set; }

        public DataLables dataLabels { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PlotOptions? plotOptions { get; set; }

        public ApexConfig()
        {
            chart = new Chart();
            stroke = new Stroke();
            title = new Title();
            xaxis = new Xaxis();
            series = new List<Series>();
            labels = new List<string>();
            dataLabels = new DataLables();
            this.dataLabels.enabled = true;
        }

        public void SetTitle(string title, string align = "top")
        {
            this.title.text = title;
            this.title.align = align;
        }


        public void AddDataset(decimal[] data, string title = null)
        {
            // Labels only grow for titled datasets. For example, two datasets with one of them
            // untitled give 2 series but only 1 label, so labels and series can differ in length.
            if (title != null)
                labels.Add(title);
            series.Add(new Series { data = data, name = title });
        }
        public void AddDataset(decimal[] data, string type, string title = null)
        {
            if (title != null)
                labels.Add(title);
            series.Add(new Series { data = data, name = title, type = type });
        }

    }
}
