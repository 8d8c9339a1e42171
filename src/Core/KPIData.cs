namespace Peach.Dashboard.KPI.Core
{
    /// <summary>
    /// Base class for KPI widgets
    /// </summary>
    public abstract class KPIData : IDisposable
    {
        /// <summary>
        /// This will be the internal name of the KPI
        /// </summary>
        public string KPIName;

        /// <summary>
        ///  This property will be set when the user assigns the widget to their dashboard, and can be used
        /// inside your widget to display the title
        /// </summary>
        public string KPITitle;

        /// <summary>
        /// This property will be set when the user assigns the widget to their dashboard, and can be used
        /// inside your widget to display the description
        /// </summary>
        public string KPIDescription;

        /// <summary>
        /// This property is for any KPI View that is a Container for other KPI views. Setting this property to 
        /// true will allow the KPI View to show when the client selects more than one KPI.
        /// </summary>
        public bool Multiple;

        public KPIData()
        {
            AllowedUserRoles = new List<int>();
        }
        /// <summary>
        /// This must be one of the KPITypes and is used to determine what view to use and where to retrieve the data from
        /// </summary>
        public KpiTypes KpiType { get; set; }

        /// <summary>
        /// The user defined title
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        ///  The user defined type
        /// </summary>
        public ChartType Type { get; set; }

        /// <summary>
        ///  A list of user roles that are allowed to see this Kpi  
        /// </summary>
        public List<int> AllowedUserRoles { get; set; }

        /// <summary>
        /// Called after the widget's data has been retrieved for a refresh.
        /// </summary>
        public virtual void Dispose()
        {

        }
        /// <summary>
        /// Your widget will overide this method and return the data used by its view.
        /// </summary>
        public virtual object GetData()
        {
            return null;
        }
    }

    public class KpiModule
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }

        public string AssemblyName { get; set; }
        public bool Multiple { get; set; }

        public KpiModule(KPIData data, string assemblyname)
        {
            Name = data.KPIName;
            Title = data.KPITitle;
            Description = data.KPIDescription;
            AssemblyName = assemblyname;
            Multiple = data.Multiple;
        }

    }
}
