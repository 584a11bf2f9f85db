/*
 * Respawns the player at the last checkpoint when R is pressed, but only after updatecheckpoint
 * has stored one. respawnplayer removes the Home-tagged object, resets the RoleController through
 * relive and then moves the object named Role to the checkpoint.
 */
using UnityEngine;

public class respawn : MonoBehaviour {

    private bool activated;
    private Vector3 lastcheck;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.R) && activated)
        {
            respawnplayer(lastcheck);
        }
	}

    public void respawnplayer(Vector3 pos)
    {
        GameObject deadbody = GameObject.FindGameObjectWithTag("Home");
        GameObject player = GameObject.Find("Role");
        GGJ19.RoleController pctrl = player.GetComponent<GGJ19.RoleController>();
        DestroyImmediate(deadbody);
        pctrl.relive();
        player.transform.position = pos;
    }

    public void updatecheckpoint(Vector3 newpos)
    {
        if (!activated)
        {
            activated = true;
        }
        lastcheck = newpos;
    }
}
