/*
 * Builds the low-code setting groups, read either for the current tenant or globally. Both public
 * methods pass a provider name and key to GetAllForProviderAsync. That method pairs the
 * LowCode.MySettingName definition with its stored value for that provider and wraps them in a
 * single group.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.Localization;
using Volo.Abp.Application.Services;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.MultiTenancy;
using Volo.Abp.SettingManagement;
using Volo.Abp.Settings;
using IxvoLio.Abp.SettingManagement;
using IxvoLio.Abp.LowCode.Localization;

namespace IxvoLio.Abp.LowCode.SettingManagement
{
    public class LowCodeSettingAppService : ApplicationService, ILowCodeSettingAppService, IReadonlySettingAppService
    {
        protected ISettingManager SettingManager { get; }
        protected IPermissionChecker PermissionChecker { get; }
        protected ISettingDefinitionManager SettingDefinitionManager { get; }
        public LowCodeSettingAppService(
            ISettingManager settingManager,
            IPermissionChecker permissionChecker,
            ISettingDefinitionManager settingDefinitionManager)
        {
            SettingManager = settingManager;
            PermissionChecker = permissionChecker;
            SettingDefinitionManager = settingDefinitionManager;

            // Makes the inherited L indexer resolve keys such as DisplayName:WeChat from
            // LowCodeResource.
            LocalizationResource = typeof(LowCodeResource);
        }
        public virtual async Task<SettingGroupResult> GetAllForCurrentTenantAsync()
        {
            // GetId throws when no tenant is active, so this call needs a tenant context; the
            // tenant's Guid, as a string, becomes the provider key.
            return await GetAllForProviderAsync(TenantSettingValueProvider.ProviderName, CurrentTenant.GetId().ToString());
        }
        public virtual async Task<SettingGroupResult> GetAllForGlobalAsync()
        {
            // The global provider uses no provider key, so null is passed.
            return await GetAllForProviderAsync(GlobalSettingValueProvider.ProviderName, null);

        }
        protected virtual async Task<SettingGroupResult> GetAllForProviderAsync(string providerName, string providerKey)
        {
            var settingGroups = new SettingGroupResult();

            var lowCodeSettingGroup = new SettingGroupDto(L["DisplayName:WeChat"],
                L["Description:WeChat"]);
            //Account 1
            lowCodeSettingGroup.AddSetting(L["UserLogin"], L["UserLogin"])
                .AddDetail(await SettingDefinitionManager.GetOrNullAsync("LowCode.MySettingName"),
                            StringLocalizerFactory,
                            await SettingManager.GetOrNullAsync("LowCode.MySettingName", providerName, providerKey),
                            ValueType.Bool, providerName);
            settingGroups.AddGroup(lowCodeSettingGroup);
            
            return settingGroups;
        }
        
    }
}
