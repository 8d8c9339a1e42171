/*
 * Banner data as five string properties with no defaults, so unset values stay null.
 */
namespace Peach.Dashboard.KPI.Core;

public class KpiBannerModel
{
    public string Title { get; set; }

    public string Description { get; set; }

    public string icon { get; set; }

    public string bgcolor { get; set; }

    public string id { get; set; }
}
