/*
 * Map settings with a list of marker icons and a list of markers. The constructor creates both
 * lists empty so items can be added at once, while center, the zoom levels and id keep their
 * defaults.
 */
using System.Collections.Generic;

namespace Peach.Dashboard.KPI.Core;

public class MapModel
{
    public MapModel()
    {
        Icons = new List<MapMarkerIcon>();
        Markers = new List<MapMarkerModel>();
    }

    public List<MapMarkerIcon> Icons { get; set; }
    public List<MapMarkerModel> Markers { get; set; }
    public string center { get; set; }

    public int minZoom { get; set; }

    public int zoom { get; set; }

    public string id { get; set; }
}

public class MapMarkerIcon
{
    /// <summary>
    /// Both values must be given at construction, because the class has no parameterless
    /// constructor.
    /// </summary>
    public MapMarkerIcon(string _id,string _url)
    {
        url = _url;
        id = _id;
    }
    public string url { get; set; }

    public string id { get; set; }
}

public class MapMarkerModel
{
    public string name { get; set; }
    public string lat { get; set; }
    public string lng { get; set; }
    public string title { get; set; }
    public string icon { get; set; }
}
