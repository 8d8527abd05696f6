/*
 * Starts the whole application in memory with two configured values for LowCode.MySettingName:
 * true globally and false for one tenant. The HTTP tests then check which of the two each endpoint
 * returns. The global test also checks that localized display names appear in the JSON. The tenant
 * test checks the tenant's value when the __tenant header is sent, and an error response when it
 * is missing.
 */
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace IxvoLio.Abp.LowCode.SettingManagement.Tests
{
    public class LowCodeSettingControllerTests
    {
        const string Tenant = "6f9619ff-8b86-d011-b42d-00c04fc964ff";
        /// <summary>
        /// The keys follow the SettingManagement:{provider}:{key}:{name} layout that SettingManager
        /// reads. A tenant lookup finds "false" under T and the tenant id, while "true" sits at the
        /// global key that SettingManager falls back to.
        /// </summary>
        readonly HttpClient _client = new WebApplicationFactory<Program>().WithWebHostBuilder(b => b
            .UseSetting("SettingManagement:G:LowCode.MySettingName", "true")
            .UseSetting($"SettingManagement:T:{Tenant}:LowCode.MySettingName", "false")).CreateClient();
        [Fact]
        public async Task ByGlobalAnswersTheGlobalValueWithTheTexts()
        {
            var json = await _client.GetStringAsync("api/setting-management/lowCode/by-global");
            Assert.Contains("\"displayName\":\"WeChat\"", json);
            Assert.Contains("\"displayName\":\"Self registration enabled\"", json);
            Assert.Contains("\"value\":\"true\"", json);
        }
        [Fact]
        public async Task ByCurrentTenantAnswersTheHeaderTenantsValue()
        {
            // xUnit builds a new class instance for each test, so this header change affects only
            // this test's client.
            _client.DefaultRequestHeaders.Add("__tenant", Tenant);
            var json = await _client.GetStringAsync("api/setting-management/lowCode/by-current-tenant");
            Assert.Contains("\"value\":\"false\"", json);
            // With the header gone, CurrentTenant.GetId finds no Guid and throws, which this test
            // expects as a 500 carrying that message.
            _client.DefaultRequestHeaders.Remove("__tenant");
            var response = await _client.GetAsync("api/setting-management/lowCode/by-current-tenant");
            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            Assert.Contains("Current Tenant Id is not available!", await response.Content.ReadAsStringAsync());
        }
    }
}
