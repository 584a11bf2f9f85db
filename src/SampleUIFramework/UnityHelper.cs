using UnityEngine;

namespace SampleUIFramework
{
    /// <summary>
    /// 调试帮助
    /// </summary>
    public static class UnityHelper
    {
        /// <summary>
        /// 输出窗体的加载与显示状态
        /// </summary>
        public static void ShowFormsState()
        {
            // Reading UIManager.Instance creates _UIManager if none exists, so logging can add
            // one.
            Debug.Log("Loaded forms: " + string.Join(", ", UIManager.Instance._DicALLUIForms.Keys));
            Debug.Log("Shown forms: " + string.Join(", ", UIManager.Instance._DicCurrentShowUIForms.Keys));
        }
    }
}
