using UnityEngine;

namespace GGJ19
{
    /// <summary>
    /// 硬壳预设上的脚本：接收敌人发来的HomeGetHurt，扣除角色的硬壳血量
    /// </summary>
    public class Shell : MonoBehaviour
    {
        private void HomeGetHurt(float f)
        {
            // Throws if no object is tagged Role or it has no RoleController.
            GameObject.FindGameObjectWithTag("Role").GetComponent<RoleController>().homeCurrentHP -= f;
        }
    }
}
