namespace Peach.Dashboard.KPI.Models.PeachKPIFramework.Core.Apex;

/// <summary>
/// Follow this link to get all animations available ,https://apexcharts.com/docs/options/chart/animations/
/// </summary>
public class Animations
{
    /// <summary>
    /// Animate chart upon load before loading data
    /// </summary>
    public bool enabled { get; set; }

    /// <summary>
    /// The type of animation. align with animation animation types
    /// </summary>
    public string easing { get; set; }

    /// <summary>
    /// Customize the duration of the animation with speed and delay property.
    /// </summary>
    public DynamicAnimation dynamicAnimation { get; set; }
}

public class DynamicAnimation
{
    /// <summary>
    /// For type="line" only. Animate the Line with dynamically changing values(real time animation). 
    /// </summary>
    public int speed { get; set; }
}
