/*
 * Adds no members; exposes only the two inherited settings getters.
 */
using IxvoLio.Abp.SettingManagement;

namespace IxvoLio.Abp.LowCode.SettingManagement
{
    public interface ILowCodeSettingAppService : IReadonlySettingAppService
    {
    }
}
