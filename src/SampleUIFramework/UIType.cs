/*
 * Plain data holder pairing a stack-clearing flag with a form's type, show mode and lucency
 * setting.
 */
using UnityEngine;

namespace SampleUIFramework
{
    public class UIType
    {
        public bool isClearStack;
        public UIFormType uiFormType;
        public UIFormShowMode uiFormShowMode;
        public UIFormLucencyType uiFormLucencyType;
    }
}
