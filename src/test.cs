using UnityEngine;
using SampleUIFramework;

public class test : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Shows the Form_Test UI at start; it needs a "Role"-tagged object in the scene.
        UIManager.Instance.ShowUIForms("Form_Test");
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
