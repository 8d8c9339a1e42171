using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.SignalR;
using Peach.Dashboard.KPI.Hubs;
using System.Text.Json;

namespace Peach.Dashboard.KPI
{
    public class Program
    {

        /// <summary>
        /// Each registration has its own try, so a failure in one doesn't skip the other. The
        /// method returns true whatever happens.
        /// </summary>
        public static bool InitBuilder(ref WebApplicationBuilder builder)
        {
            try
            {
                
                builder.Services.AddSignalR().AddJsonProtocol(options =>
                {
                    // A null naming policy keeps property names as declared, for example Key and
                    // Value of the KeyValuePair updates, instead of camelCase.
                    options.PayloadSerializerOptions.PropertyNamingPolicy = null!;
                });
            }
            catch (Exception e)
            {

            }
            try
            {
                // TimeReport's constructor takes an IHttpContextAccessor, which ActivatorUtilities
                // resolves from this registration.
                builder.Services.AddSingleton<IHttpContextAccessor, HttpContextAccessor>();
            }
            catch (Exception ex)
            {

            }
            return true;
        }
        public static bool InitApp(ref WebApplication app)
        {

            app.MapHub<DashboardHub>("/dashboardhub");
            return true;
        }
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            // Services have to be registered before Build. The default route makes Dashboard/Index
            // the site root.
            InitBuilder(ref builder);
            builder.Services.AddControllersWithViews().AddNewtonsoftJson();
            var app = builder.Build();
            InitApp(ref app);
            app.MapControllerRoute("default", "{controller=Dashboard}/{action=Index}/{id?}");
            app.Run();
        }
    }
}
