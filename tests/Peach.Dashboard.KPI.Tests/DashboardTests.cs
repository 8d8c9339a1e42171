/*
 * Integration tests start the dashboard app in memory through one WebApplicationFactory and call
 * its routes over HTTP: the page, the resource route for embedded scripts and styles, the widget
 * list, a widget's view and JSON config, and the SignalR hub. The routes address a widget by its
 * full type name with underscores in place of dots, as the test widgets' URLs show. One server is
 * shared by every test here, so the hub's static connection list outlives each test.
 */
using System.Net;
using System.Text.Json;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.SignalR.Client;
using Newtonsoft.Json.Linq;
using Peach.Dashboard.KPI;
using Peach.Dashboard.KPI.Hubs;
using Xunit;

namespace Peach.Dashboard.KPI.Tests
{
    /// <summary>
    /// xUnit builds a new DashboardTests for each test but hands each the same factory, so one
    /// server and static state such as DashboardHub.ClientConnections serve every test in the
    /// class.
    /// </summary>
    public class DashboardTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> _factory;
        private readonly HttpClient _client;

        public DashboardTests(WebApplicationFactory<Program> factory)
        {
            _factory = factory;
            // The client comes from the factory, so requests go straight to the in-memory server
            // with no network.
            _client = factory.CreateClient();
        }

        [Fact]
        public async Task GetConfig_AnswersTheWidgetsDataAsJson()
        {
            // The body is parsed as a loose JSON object, so the test holds whatever shape the
            // widget's data has, here a banner's id and title.
            var json = JObject.Parse(await _client.GetStringAsync("/Dashboard/GetConfig/LansaTia_Portal_Views_Dashboard_TimeReport"));
            Assert.Equal("spnTime", (string)json["id"]);
            Assert.Equal("Current Time", (string)json["title"]);
        }

        [Fact]
        public async Task Index_ServesThePageWithItsScripts()
        {
            var html = await _client.GetStringAsync("/");
            Assert.Contains("/Resource/Get/Peach.Dashboard.KPI.Resources.signalr.min.js", html);
            Assert.Contains("/Resource/Get/Peach.Dashboard.KPI.Resources.dashboard.js", html);
        }

        [Fact]
        public async Task WidgetsOutsideTheUsersRole_AreNeitherListedNorServed()
        {
            var html = await _client.GetStringAsync("/Dashboard/GetKPIModal");
            Assert.Contains("Current Time Widget", html);
            // The list names the widget with dots in its type name, while the routes in these
            // tests use underscores.
            Assert.Contains("data-add-kpi=\"LansaTia.Portal.Views.Dashboard.TimeReport\"", html);
            Assert.DoesNotContain("Managers Only Widget", html);
            // Leaving a widget out of the list is not enough: both the view and the config route
            // must answer 403 for a widget whose roles exclude the current user.
            Assert.Equal(HttpStatusCode.Forbidden, (await _client.GetAsync("/Dashboard/GetKPIView/Peach_Dashboard_KPI_Tests_ManagerOnlyKpi")).StatusCode);
            Assert.Equal(HttpStatusCode.Forbidden, (await _client.GetAsync("/Dashboard/GetConfig/Peach_Dashboard_KPI_Tests_ManagerOnlyKpi")).StatusCode);
        }

        [Fact]
        public async Task GetKPIView_DrawsTheBanner()
        {
            var html = await _client.GetStringAsync("/Dashboard/GetKPIView/LansaTia_Portal_Views_Dashboard_TimeReport");
            Assert.Contains("<h3>Current Time</h3>", html);
            Assert.Contains("id=\"spnTime\"", html);
        }

        [Theory]
        [InlineData("Peach.Dashboard.KPI.Resources.signalr.min.js", "application/javascript")]
        [InlineData("Peach.Dashboard.KPI.Resources.dashboard.css", "text/css")]
        public async Task ResourceGet_ServesEmbeddedFilesWithTheirContentType(string name, string contentType)
        {
            var response = await _client.GetAsync("/Resource/Get/" + name);
            // This fails the test on any non-success status before the content type is checked.
            response.EnsureSuccessStatusCode();
            // MediaType leaves out any charset parameter, so a header such as "text/css;
            // charset=utf-8" still matches.
            Assert.Equal(contentType, response.Content.Headers.ContentType.MediaType);
            Assert.NotEmpty(await response.Content.ReadAsByteArrayAsync());
        }

        [Fact]
        public async Task Hub_PushesUpdatesToInitialisedDashboardsUntilTheyDisconnect()
        {
            await _client.GetStringAsync("/"); // the dashboard's controller loads the widgets, which starts TimeReport's timer
            var time = new TaskCompletionSource<JsonElement>();
            var update = new TaskCompletionSource<string>();
            await using var connection = new HubConnectionBuilder()
                .WithUrl(new Uri(_factory.Server.BaseAddress, "dashboardhub"), options =>
                {
                    // The in-memory server is reachable only through its own handler, not a real
                    // socket.
                    options.HttpMessageHandlerFactory = _ => _factory.Server.CreateHandler();
                    // Long polling runs over ordinary HTTP requests, which that handler can carry.
                    options.Transports = HttpTransportType.LongPolling;
                })
                .Build();
            // The timer keeps pushing, so the handlers fire repeatedly; TrySetResult keeps the
            // first value and ignores later calls instead of throwing.
            connection.On<JsonElement>("kpidynamicUpdate", updates => time.TrySetResult(updates));
            connection.On<string>("UpdateKpi", id => update.TrySetResult(id));
            await connection.StartAsync();
            // After Init with 0, the test expects pushed updates and this connection listed under
            // key 0 of ClientConnections.
            await connection.InvokeAsync("Init", 0L);

            // Each push carries an array of Key/Value pairs; the first is taken and must be
            // spnTime with a time such as 14:05:09.
            var timeUpdate = (await time.Task.WaitAsync(TimeSpan.FromSeconds(10)))[0];
            Assert.Equal("spnTime", timeUpdate.GetProperty("Key").GetString());
            Assert.Matches(@"^\d\d:\d\d:\d\d$", timeUpdate.GetProperty("Value").GetString());

            // The static call is made from outside any hub request, yet it must reach the
            // connected client with the widget's dotted name.
            DashboardHub.UpdateKpi("LansaTia.Portal.Views.Dashboard.TimeReport");
            Assert.Equal("LansaTia.Portal.Views.Dashboard.TimeReport", await update.Task.WaitAsync(TimeSpan.FromSeconds(10)));

            var connectionId = connection.ConnectionId;
            Assert.Contains(connectionId, DashboardHub.ClientConnections[0]);
            await connection.StopAsync();
            // Disconnect handling runs on the server after StopAsync returns, so the list is
            // polled for up to 50 × 100 ms = 5 s before removal is asserted.
            for (var i = 0; i < 50 && DashboardHub.ClientConnections[0].Contains(connectionId); i++) await Task.Delay(100);
            Assert.DoesNotContain(connectionId, DashboardHub.ClientConnections[0]);
        }

        [Fact]
        public async Task GetKPIView_DrawsAChartWithItsSeries()
        {
            var html = await _client.GetStringAsync("/Dashboard/GetKPIView/Peach_Dashboard_KPI_Tests_SalesChartKpi");
            Assert.Contains("<div id=\"salesChart\"", html);
            // Decimals are written with a fraction, so 40m appears as 40.0.
            Assert.Contains("\"series\":[{\"name\":\"Sales\",\"data\":[12.5,40.0]}]", html);
        }

        [Fact]
        public async Task GetKPIView_DrawsAPieChartWithoutAnUnsetLegendPosition()
        {
            var html = await _client.GetStringAsync("/Dashboard/GetKPIView/Peach_Dashboard_KPI_Tests_SharePieKpi");
            // The legend holds only show: an unset position is left out rather than written as
            // null, and a pie's series is a flat array of numbers.
            Assert.Contains("{\"legend\":{\"show\":true},\"series\":[30.0,70.0]", html);
        }

        [Fact]
        public async Task GetKPIView_SetsQueryStringValuesOnTheWidgetsPropertiesByType()
        {
            var html = await _client.GetStringAsync("/Dashboard/GetKPIView/Peach_Dashboard_KPI_Tests_SalesChartKpi?From=2024-01-31&Months=3&Cumulative=true&Region=North");
            // Each value is converted to its property's type: From to DateTime, Months to int,
            // Cumulative to bool, Region as text, and the title echoes them.
            Assert.Contains("North 3 2024-01-31 True", html);
            // another request without them gets the widget's own defaults, not the last request's values
            html = await _client.GetStringAsync("/Dashboard/GetKPIView/Peach_Dashboard_KPI_Tests_SalesChartKpi");
            // A null Region prints as nothing and a default DateTime as 0001-01-01, which gives
            // the leading space.
            Assert.Contains("\" 0 0001-01-01 False\"", html);
        }

        [Fact]
        public async Task GetConfig_WritesTheChartConfigsRuntimeMembersWithoutIgnoredNulls()
        {
            var json = JObject.Parse(await _client.GetStringAsync("/Dashboard/GetConfig/Peach_Dashboard_KPI_Tests_SalesChartKpi"));
            var config = (JObject)json["config"];
            Assert.Equal("salesChart", (string)json["id"]);
            Assert.Equal("bar", (string)config["chart"]["type"]);
            Assert.Equal(40m, (decimal)config["series"][0]["data"][1]);
            // Members left null, such as plotOptions and the series type, are dropped from the
            // config.
            Assert.False(config.ContainsKey("plotOptions"));
            Assert.False(((JObject)config["series"][0]).ContainsKey("type"));
        }

        [Fact]
        public async Task GetKPIView_DrawsAMapWithItsMarkers()
        {
            var html = await _client.GetStringAsync("/Dashboard/GetKPIView/Peach_Dashboard_KPI_Tests_OfficesMapKpi");
            Assert.Contains("<div id=\"officesMap\"", html);
            Assert.Contains("{\"url\":\"/office.png\",\"id\":\"office\"}", html);
            // lat and lng stay strings, as set on the marker.
            Assert.Contains("\"name\":\"London office\",\"lat\":\"51.5\",\"lng\":\"-0.12\",\"title\":\"London\",\"icon\":\"office\"", html);
        }
    }
}
