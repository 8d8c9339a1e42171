using Microsoft.AspNetCore.Mvc.Testing;
using Newtonsoft.Json.Linq;
using Peach.Dashboard.KPI;
using Xunit;

namespace Peach.Dashboard.KPI.Tests
{
    public class DashboardTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> _factory;
        private readonly HttpClient _client;

        public DashboardTests(WebApplicationFactory<Program> factory)
        {
            _factory = factory;
            _client = factory.CreateClient();
        }

        [Fact]
        public async Task GetConfig_AnswersTheWidgetsDataAsJson()
        {
            var json = JObject.Parse(await _client.GetStringAsync("/Dashboard/GetConfig/LansaTia_Portal_Views_Dashboard_TimeReport"));
            Assert.Equal("spnTime", (string)json["id"]);
            Assert.Equal("Current Time", (string)json["title"]);
        }
    }
}
