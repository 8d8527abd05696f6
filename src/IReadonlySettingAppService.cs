/*
 * Declares a settings-reading application service with two async getters, one for the current
 * tenant and one for global values, both returning the same three-level tree. A SettingGroupResult
 * holds groups, each group holds settings, and each setting holds details. The tree is built
 * top-down: AddSetting returns the setting it creates so the caller can attach details to it.
 * AddDetail then turns a setting definition into a detail.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Localization;
using Volo.Abp.Application.Services;
using Volo.Abp.Settings;

namespace IxvoLio.Abp.SettingManagement
{
    public interface IReadonlySettingAppService : IApplicationService
    {
        Task<SettingGroupResult> GetAllForCurrentTenantAsync();
        Task<SettingGroupResult> GetAllForGlobalAsync();
    }
    public class SettingGroupResult
    {
        public List<SettingGroupDto> Items { get; } = new();
        public void AddGroup(SettingGroupDto group) => Items.Add(group);
    }
    public record SettingGroupDto(string DisplayName, string Description)
    {
        public List<SettingDto> Settings { get; } = new();
        public SettingDto AddSetting(string displayName, string description)
        {
            var setting = new SettingDto(displayName, description);
            Settings.Add(setting);
            return setting;
        }
    }
    public record SettingDto(string DisplayName, string Description)
    {
        public List<SettingDetailDto> Details { get; } = new();
        /// <summary>
        /// Copies the definition's name and localizes its display name and description through the
        /// factory. Each LocalizedString is stored as a string through its implicit conversion, so
        /// a missing text becomes its key.
        /// </summary>
        public void AddDetail(SettingDefinition definition, IStringLocalizerFactory factory, string value, ValueType type, string providerName)
        {
            Details.Add(new SettingDetailDto(definition.Name, definition.DisplayName.Localize(factory),
                definition.Description.Localize(factory), value, type, providerName));
        }
    }
    public record SettingDetailDto(string Name, string DisplayName, string Description, string Value, ValueType Type, string ProviderName);
    /// <summary>
    /// Inside this namespace this enum hides System.ValueType, so ValueType here always means this
    /// type.
    /// </summary>
    public enum ValueType
    {
        Bool
    }
}
