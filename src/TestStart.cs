using UnityEngine;
using SampleUIFramework;

public class TestStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Opens the Form_Test UI when the scene starts.
        UIManager.Instance.ShowUIForms("Form_Test");
    }
}
