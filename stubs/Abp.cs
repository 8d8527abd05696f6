// Stand-in for the ABP packages beside Volo.Abp.Core that NuGet does not serve here: only the members this module calls.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;
using Volo.Abp.VirtualFileSystem;

namespace Volo.Abp.AspNetCore.Mvc
{
    public class AbpAspNetCoreMvcModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.ExecutePreConfiguredActions(context.Services.AddControllers());
            context.Services.AddHttpContextAccessor();
        }
    }
    public abstract class AbpController : Controller
    {
    }
    public static class AbpMvcBuilderExtensions
    {
        public static void AddApplicationPartIfNotExists(this IMvcBuilder builder, Assembly assembly)
        {
            if (builder.PartManager.ApplicationParts.All(p => p.Name != assembly.GetName().Name))
            {
                builder.AddApplicationPart(assembly);
            }
        }
    }
}

namespace Volo.Abp.Application.Services
{
    public interface IApplicationService : IRemoteService
    {
    }
    public abstract class ApplicationService : IApplicationService, ITransientDependency
    {
        public Type LocalizationResource { get; set; }
        /// <summary>
        /// Services come from the current request's HttpContext, so they work only during a
        /// request, unlike ABP, which resolves them through its lazy service provider.
        /// </summary>
        IServiceProvider Services => new HttpContextAccessor().HttpContext.RequestServices;
        public IStringLocalizerFactory StringLocalizerFactory => Services.GetRequiredService<IStringLocalizerFactory>();
        public IStringLocalizer L => StringLocalizerFactory.Create(LocalizationResource);
        public CurrentTenant CurrentTenant => Services.GetRequiredService<CurrentTenant>();
    }
}

namespace Volo.Abp.Authorization.Permissions
{
    public interface IPermissionChecker
    {
    }
    /// <summary>
    /// Empty here, unlike ABP, whose checker grants or denies permissions.
    /// </summary>
    public class PermissionChecker : IPermissionChecker, ITransientDependency
    {
    }
}

namespace Volo.Abp.MultiTenancy
{
    public class CurrentTenant(IHttpContextAccessor accessor) : ITransientDependency
    {
        /// <summary>
        /// Reads only the __tenant request header, unlike ABP, which resolves the tenant through
        /// its tenant resolvers.
        /// </summary>
        public Guid GetId() => Guid.TryParse(accessor.HttpContext.Request.Headers["__tenant"], out var id)
            ? id : throw new AbpException("Current Tenant Id is not available!");
    }
}

namespace Volo.Abp.VirtualFileSystem
{
    public class AbpVirtualFileSystemOptions
    {
        public VirtualFileSetList FileSets { get; } = new();
    }
    public class VirtualFileSetList : List<IFileProvider>
    {
        public void AddEmbedded<T>() => Add(new EmbeddedFileProvider(typeof(T).Assembly, ""));
    }
}

namespace Volo.Abp.Localization
{
    public class AbpLocalizationOptions
    {
        public LocalizationResourceDictionary Resources { get; } = new();
    }
    public class LocalizationResourceDictionary : Dictionary<Type, LocalizationResource>
    {
        public LocalizationResource Add<TResource>(string defaultCultureName) => this[typeof(TResource)] = new(defaultCultureName);
    }
    public class LocalizationResource(string defaultCultureName)
    {
        public List<string> Paths { get; } = new();
        public LocalizationResource AddVirtualJson(string path)
        {
            Paths.Add($"{path}/{defaultCultureName}.json");
            return this;
        }
    }
    public record LocalizableString(Type Resource, string Name)
    {
        public static LocalizableString Create<TResource>(string name) => new(typeof(TResource), name);
        public LocalizedString Localize(IStringLocalizerFactory factory) => factory.Create(Resource)[Name];
    }
    public class AbpStringLocalizerFactory(IOptions<AbpLocalizationOptions> localization, IOptions<AbpVirtualFileSystemOptions> files)
        : IStringLocalizerFactory, ISingletonDependency
    {
        readonly ConcurrentDictionary<Type, IStringLocalizer> _localizers = new();
        /// <summary>
        /// Loads only the default-culture JSON file of each resource and caches it forever, unlike
        /// ABP, which picks texts by the current UI culture.
        /// </summary>
        public IStringLocalizer Create(Type resourceSource) => _localizers.GetOrAdd(resourceSource, type => new JsonStringLocalizer(
            localization.Value.Resources[type].Paths
                .SelectMany(p => JsonNode.Parse(new CompositeFileProvider(files.Value.FileSets).GetFileInfo(p).CreateReadStream())["texts"].AsObject())
                .ToDictionary(t => t.Key, t => (string)t.Value)));
        public IStringLocalizer Create(string baseName, string location) => throw new NotSupportedException();
    }
    public class JsonStringLocalizer(Dictionary<string, string> texts) : IStringLocalizer
    {
        public LocalizedString this[string name] => new(name, texts.GetValueOrDefault(name, name), !texts.ContainsKey(name));
        public LocalizedString this[string name, params object[] arguments] => throw new NotSupportedException();
        public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) => throw new NotSupportedException();
    }
}

namespace Volo.Abp.Settings
{
    public class SettingDefinition
    {
        /// <summary>
        /// The default value and client visibility are dropped here, unlike ABP, which keeps them
        /// as DefaultValue and IsVisibleToClients.
        /// </summary>
        public SettingDefinition(string name, string defaultValue, LocalizableString displayName, LocalizableString description, bool isVisibleToClients)
        {
            Name = name;
            DisplayName = displayName;
            Description = description;
        }
        public string Name { get; }
        public LocalizableString DisplayName { get; }
        public LocalizableString Description { get; }
    }
    public interface ISettingDefinitionContext
    {
        void Add(params SettingDefinition[] definitions);
    }
    [ExposeServices(typeof(SettingDefinitionProvider))]
    public abstract class SettingDefinitionProvider : ITransientDependency
    {
        public abstract void Define(ISettingDefinitionContext context);
    }
    public interface ISettingDefinitionManager
    {
        Task<SettingDefinition> GetOrNullAsync(string name);
    }
    public class SettingDefinitionManager : ISettingDefinitionManager, ISettingDefinitionContext, ISingletonDependency
    {
        readonly Dictionary<string, SettingDefinition> _definitions = new();
        public SettingDefinitionManager(IEnumerable<SettingDefinitionProvider> providers)
        {
            foreach (var provider in providers)
            {
                provider.Define(this);
            }
        }
        public void Add(params SettingDefinition[] definitions)
        {
            foreach (var definition in definitions)
            {
                _definitions[definition.Name] = definition;
            }
        }
        public Task<SettingDefinition> GetOrNullAsync(string name) => Task.FromResult(_definitions.GetValueOrDefault(name));
    }
    public static class GlobalSettingValueProvider
    {
        public const string ProviderName = "G";
    }
    public static class TenantSettingValueProvider
    {
        public const string ProviderName = "T";
    }
}

namespace Volo.Abp.SettingManagement
{
    public interface ISettingManager
    {
        Task<string> GetOrNullAsync(string name, string providerName, string providerKey);
    }
    public class SettingManager(IConfiguration configuration) : ISettingManager, ITransientDependency
    {
        /// <summary>
        /// Values come from configuration keys, with a fallback to the global key, unlike ABP,
        /// which reads them through its setting providers and store.
        /// </summary>
        public Task<string> GetOrNullAsync(string name, string providerName, string providerKey) =>
            Task.FromResult(configuration[$"SettingManagement:{providerName}:{providerKey}:{name}"] ?? configuration[$"SettingManagement:G:{name}"]);
    }
}
