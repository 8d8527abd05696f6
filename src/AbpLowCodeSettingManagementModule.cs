/*
 * Registers this assembly with ASP.NET Core MVC so its controllers are discovered, embeds its
 * files in the virtual file system, and binds LowCodeResource, with English as its default
 * culture, to JSON files read from that virtual file system.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.MultiTenancy;
using Volo.Abp.VirtualFileSystem;
using Volo.Abp.Modularity;
using Volo.Abp.AspNetCore.Mvc;
using IxvoLio.Abp.LowCode.Localization;

namespace IxvoLio.Abp.LowCode.SettingManagement
{
    [DependsOn(typeof(AbpAspNetCoreMvcModule))]
    public class AbpLowCodeSettingManagementModule : AbpModule
    {
        public override void PreConfigureServices(ServiceConfigurationContext context)
        {
            // All modules' PreConfigureServices run before any ConfigureServices, so this action
            // is in place before the MVC module it depends on builds its MVC setup.
            PreConfigure<IMvcBuilder>(mvcBuilder =>
            {
                //调用扩展方法AbpMvcBuilderExtensions.AddApplicationPartIfNotExists，
                //该方法功能简单：将当前类所在程序集作为Asp.Net Core程序组件加入，以便能够使用Asp.Net Core框架的ApplicationPart特性相关的功能；这是显式的模块应用程序部件初始化（如Api端控制器、页面等的自动发现
                mvcBuilder.AddApplicationPartIfNotExists(typeof(AbpLowCodeSettingManagementModule).Assembly);
            });
        }

        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            Configure<AbpVirtualFileSystemOptions>(options =>
            {
                // Without this embedded file set, the virtual path passed to AddVirtualJson below
                // would find no JSON files.
                options.FileSets.AddEmbedded<AbpLowCodeSettingManagementModule>();
                /*/Localization虚拟文件夹被WeiYu.Abp.LowCode.SettingManagement项目中LowCodeResource映射*/
            });

            Configure<AbpLocalizationOptions>(options =>
            {
                // The "en" argument makes English the resource's default culture.
                options.Resources.Add<LowCodeResource>("en")
                    .AddVirtualJson("/IxvoLio/Abp/LowCode/SettingManagement/Localization/Resources");
            });
        }
    }
}
