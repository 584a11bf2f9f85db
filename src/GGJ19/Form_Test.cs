/*
 * Mirrors the role's shell HP and body HP as fill fractions on two bar images every frame, and
 * fades four tutorial hints in and out. RoleController calls ShowHint1 to ShowHint4 when the role
 * leaves the matching hint trigger, or ShowHint1 on P. Each of these passes its image and text
 * pair to ShowHint, which chains a fade-in, a hold and a fade-out with DOTween.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using SampleUIFramework;

namespace GGJ19
{
    public class Form_Test : BaseUIForm
    {
        private bool paused;
        #region FormTest
        [HideInInspector]
        public Text textPause;
        public Image imageHomeHPBar;
        public Image imageRoleHPBar;
        private RoleController roleController;
        // Use this for initialization
        void Awake()
        {
            // An object tagged Role with a RoleController must already be in the scene when this
            // form wakes, because Update reads its HP fields every frame through this reference.
            roleController = GameObject.FindGameObjectWithTag("Role").GetComponent<RoleController>();
        }

        // Update is called once per frame
        void Update()
        {
            // Fill is the current value over the maximum, so a shell at 50 of 100 gives a
            // half-full bar; both fields are floats, so no integer division happens.
            imageHomeHPBar.fillAmount = roleController.homeCurrentHP / roleController.homeMaxHP;
            imageRoleHPBar.fillAmount = roleController.roleCurrentHP / roleController.roleMaxHP;
        }
        #endregion
        #region Hint
        /*这一段是对提示UI的操作*/
        /*目的是实现碰撞到触发点时显示小贴士，并进行所需动画*/
        public Image imageHint1;
        public Text textHint1;

        public Image imageHint2;
        public Text textHint2;

        public Image imageHint3;
        public Text textHint3;

        public Image imageHint4;
        public Text textHint4;

        internal void ShowHint1()
        {
            ShowHint(imageHint1, textHint1);
        }

        internal void ShowHint2()
        {
            ShowHint(imageHint2, textHint2);
        }

        internal void ShowHint3()
        {
            ShowHint(imageHint3, textHint3);
        }

        internal void ShowHint4()
        {
            ShowHint(imageHint4, textHint4);
        }

        private void ShowHint(Image image, Text text)
        {
            image.gameObject.SetActive(true);
            // Resetting both to alpha 0 makes every call start from invisible; the image then
            // fades to opaque white and the text to opaque black.
            image.color = new Color(1f, 1f, 1f, 0f);
            text.color = new Color(0f, 0f, 0f, 0f);
            image.DOColor(new Color(1f, 1f, 1f, 1f), colorChangeSpeed).SetEase(Ease.Linear);
            text.DOColor(new Color(0f, 0f, 0f, 1f), colorChangeSpeed).SetEase(Ease.Linear).OnComplete(() =>
            {
                // The int tween from 10 to 0 serves only as a timer, since its value is never
                // read: OnComplete fires after colorWaitForTime seconds. With 1-second fades and a
                // 2-second hold, a hint lasts about 4 seconds and ends transparent with its image
                // object still active.
                int temp = 10;
                DOTween.To(() => { return temp; }, x => temp = x, 0, colorWaitForTime).OnComplete(() =>
                {
                    image.DOColor(new Color(1f, 1f, 1f, 0f), colorChangeSpeed).SetEase(Ease.Linear);
                    text.DOColor(new Color(0f, 0f, 0f, 0f), colorChangeSpeed).SetEase(Ease.Linear);
                }
                );
            }
            );
        }
        #endregion

        /// <summary>
        /// Used as the fade duration in seconds for both the fade-in and the fade-out.
        /// </summary>
        private float colorChangeSpeed = 1f;
        /// <summary>
        /// Seconds a hint stays fully opaque between its two fades.
        /// </summary>
        private float colorWaitForTime = 2f;
    }
}
