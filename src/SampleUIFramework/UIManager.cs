using System.Collections.Generic;
using UnityEngine;

namespace SampleUIFramework
{
    /// <summary>
    /// UI管理器：加载、缓存并显示UI窗体
    /// </summary>
    public class UIManager : MonoBehaviour
    {
        /// <summary>
        /// 窗体预设在Resources下的路径
        /// </summary>
        private const string UIFORMS_PATH = "UIForms/";
        private static UIManager _Instance = null;
        /// <summary>
        /// 所有已加载的窗体
        /// </summary>
        internal Dictionary<string, BaseUIForm> _DicALLUIForms = new Dictionary<string, BaseUIForm>();
        /// <summary>
        /// 当前显示的窗体
        /// </summary>
        internal Dictionary<string, BaseUIForm> _DicCurrentShowUIForms = new Dictionary<string, BaseUIForm>();

        public static UIManager Instance
        {
            get
            {
                // 场景被清除后旧实例已销毁，重新创建
                if (_Instance == null)
                {
                    // AddComponent on a fresh object gives the manager its own GameObject, named
                    // _UIManager.
                    _Instance = new GameObject("_UIManager").AddComponent<UIManager>();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// 显示窗体：第一次时加载预设并实例化，之后复用同一个
        /// </summary>
        public void ShowUIForms(string uiFormName)
        {
            BaseUIForm baseUIForm;
            if (!_DicALLUIForms.TryGetValue(uiFormName, out baseUIForm))
            {
                // Not cached here, but the instance kept in _DicALLUIForms means each name loads
                // only once.
                GameObject prefab = ResourcesMgr.GetInstance().LoadResource<GameObject>(UIFORMS_PATH + uiFormName, false);
                // A missing prefab gives null and Instantiate throws before the name is recorded.
                baseUIForm = Instantiate(prefab).GetComponent<BaseUIForm>();
                _DicALLUIForms.Add(uiFormName, baseUIForm);
            }
            // Showing a form twice keeps one entry, yet Display runs on every call.
            if (!_DicCurrentShowUIForms.ContainsKey(uiFormName))
            {
                _DicCurrentShowUIForms.Add(uiFormName, baseUIForm);
            }
            baseUIForm.Display();
        }
    }
}
