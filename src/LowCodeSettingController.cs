/*
 * Exposes the two low-code setting reads as HTTP GET endpoints under
 * api/setting-management/lowCode. Each endpoint forwards unchanged to the injected
 * ILowCodeSettingAppService.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc;
using IxvoLio.Abp.SettingManagement;

namespace IxvoLio.Abp.LowCode.SettingManagement
{
    /// <summary>
    /// The remote service name groups these endpoints under the AbpSettingManagement service, and
    /// the area becomes settingManagement.
    /// </summary>
    [RemoteService(Name = "AbpSettingManagement")]
    [Area("settingManagement")]
    [Route("api/setting-management/lowCode")]
    public class LowCodeSettingController :
    AbpController,
    ILowCodeSettingAppService
    {
        private readonly ILowCodeSettingAppService _settingAppService;
        public LowCodeSettingController(ILowCodeSettingAppService settingAppService)
        {
            _settingAppService = settingAppService;
        }
        [HttpGet]
        [Route("by-current-tenant")]
        public virtual async Task<SettingGroupResult> GetAllForCurrentTenantAsync()
        {
            // Tenant resolution happens inside the app service, so this route needs a current
            // tenant.
            return await _settingAppService.GetAllForCurrentTenantAsync();
        }
        [HttpGet]
        [Route("by-global")]
        public virtual async Task<SettingGroupResult> GetAllForGlobalAsync()
        {
            return await _settingAppService.GetAllForGlobalAsync();
        }

    }
}
