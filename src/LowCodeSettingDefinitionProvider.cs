/*
 * Declares the LowCode.MySettingName setting so the definition manager can return it to the app
 * service, with display texts localized from LowCodeResource.
 */
using Volo.Abp.Localization;
using Volo.Abp.Settings;
using IxvoLio.Abp.LowCode.Localization;

namespace IxvoLio.Abp.LowCode.SettingManagement
{
    public class LowCodeSettingDefinitionProvider : SettingDefinitionProvider
    {
        public override void Define(ISettingDefinitionContext context)
        {
            //Account
            context.Add(new SettingDefinition[] {
                new SettingDefinition("LowCode.MySettingName", "",
                    displayName: L("DisplayName:Abp.Account.IsSelfRegistrationEnabled"), description: L("Description:Abp.Account.IsSelfRegistrationEnabled"),
                    isVisibleToClients: true)
            });
        }

        protected LocalizableString L(string name)
        {
            return LocalizableString.Create<LowCodeResource>(name);
        }
    }
}
