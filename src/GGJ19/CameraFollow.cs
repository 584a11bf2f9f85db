/*
 * Keeps the camera at its starting height and depth and slides it horizontally to match the x
 * position of the Role object, whose RoleController is looked up once in Start.
 */
using UnityEngine;

namespace GGJ19
{
    public class CameraFollow : MonoBehaviour
    {
        RoleController roleController;

        private float cameraOriginY;
        private float cameraOriginZ;

        // Use this for initialization
        void Start()
        {
            roleController = GameObject.FindGameObjectWithTag("Role").GetComponent<RoleController>();

            cameraOriginY = this.transform.position.y;
            cameraOriginZ = this.transform.position.z;
        }

        // Update is called once per frame
        void Update()
        {
            this.transform.position = new Vector3(roleController.transform.position.x, cameraOriginY, cameraOriginZ);
        }
    }
}
