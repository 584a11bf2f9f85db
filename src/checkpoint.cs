using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class checkpoint : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs when a 2D collider enters this trigger.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Role")
        {
            // A Role that is not intact passes through without setting the checkpoint.
            if (collision.GetComponent<GGJ19.RoleController>().intact())
            {
                // Looks up the Respawn object by name on each qualifying contact and stores this
                // checkpoint's position.
                GameObject.Find("Respawn").GetComponent<respawn>().updatecheckpoint(transform.position);
            }
        }
    }

}
