using UnityEngine;
using GGJ19;

public class healthloweffects : MonoBehaviour
{
    public bool stage = false;
    //The HP threshold that triggers the Boolean changeover
    public float lowhealth=30;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Looks up the object named "Role" every frame; if it is missing, this throws.
        float currHP = GameObject.Find("Role").GetComponent<RoleController>().roleCurrentHP;
        //Detect edges
        if(!stage)
        {
            if(currHP<lowhealth)
            {
                GetComponent<Timelinecontrol>().switchonce();
                stage = true;
            }
        }
        else if(currHP>lowhealth)
        {
            GetComponent<Timelinecontrol>().switchonce();
            stage = false;
        }

    }
}
