/*
 * Builds the host, registers the module's services, initializes the module on the built provider,
 * then maps controllers and serves.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using IxvoLio.Abp.LowCode.SettingManagement;

var builder = WebApplication.CreateBuilder(args);
var application = await builder.Services.AddApplicationAsync<AbpLowCodeSettingManagementModule>();
var app = builder.Build();
await application.InitializeAsync(app.Services);
app.MapControllers();
app.Run();
