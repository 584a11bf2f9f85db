/*
 * Contract for configuration access: a string-to-string application settings dictionary and
 * GetApplicationSettingMasNumber, which returns an int.
 */
using System.Collections.Generic;

namespace SampleUIFramework
{
    /// <summary>
    /// 配置管理接口
    /// </summary>
    public interface IConfigManager
    {
        /// <summary>
        /// 应用设置
        /// </summary>
        Dictionary<string, string> ApplicationSetting { get; }

        int GetApplicationSettingMasNumber();
    }
}
