/*
 * Each frame camActive picks a view: culling mask 0 makes the main camera draw nothing while
 * Camera1 renders, and -1 draws every layer with Camera1 off.
 */
using UnityEngine;

namespace Opsive.ThirdPersonController.Wrappers
{
    public class cameraChange : MonoBehaviour
    {
        public static bool camActive = false;
        public Camera Camera1;
        public void Update()
        {
            if (camActive)
            {
                Camera.main.cullingMask = 0;
                Camera1.enabled = true;
                print(":-D");
            }
            else
            {
                Camera.main.cullingMask = -1;
                Camera1.enabled = false;
            }
        }
    }
}
