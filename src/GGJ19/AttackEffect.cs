using UnityEngine;

namespace GGJ19
{
    /// <summary>
    /// 攻击判定特效上的脚本：碰到的敌人被击中，特效片刻后消失
    /// </summary>
    public class AttackEffect : MonoBehaviour
    {
        /// <summary>
        /// 特效存在的时间
        /// </summary>
        public float lifeTime = 0.3f;

        private void Update()
        {
            // The countdown uses frame time, so 0.3 lasts 0.3 seconds whatever the frame rate.
            lifeTime -= Time.deltaTime;
            if (lifeTime <= 0)
            {
                Destroy(gameObject);
            }
        }

        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.gameObject.tag == "Enemy")
            {
                // SendMessage requires a receiver by default, so an Enemy without IsAttacked logs
                // an error.
                collision.gameObject.SendMessage("IsAttacked", true);
            }
        }
    }
}
