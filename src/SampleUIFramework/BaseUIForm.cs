using UnityEngine;

namespace SampleUIFramework
{
    /// <summary>
    /// UI窗体基类
    /// </summary>
    public class BaseUIForm : MonoBehaviour
    {
        /// <summary>
        /// 显示窗体
        /// </summary>
        public virtual void Display()
        {
            gameObject.SetActive(true);
        }
    }
}
