/*
 * Pressing K in any frame calls UnityHelper.ShowFormsState.
 */
using UnityEngine;

namespace SampleUIFramework
{
    public class Test : MonoBehaviour
    {

        private void Update()
        {
            if(Input.GetKeyDown(KeyCode.K))
            {
                UnityHelper.ShowFormsState();
            }
        }
    }
}
