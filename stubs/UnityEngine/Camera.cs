// Stand-in of the Unity engine, written for this project: the camera, and gizmos and sound, which
// draw and play nothing.
namespace UnityEngine
{
    /// <summary>
    /// An orthographic camera.
    /// </summary>
    public class Camera : Component
    {
        public float orthographicSize = 5;

        /// <summary>
        /// The active camera tagged "MainCamera".
        /// </summary>
        public static Camera main
        {
            get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
        }

        /// <summary>
        /// Starts from the camera's position moved by the pixel's offset from the screen's centre,
        /// orthographicSize being half the screen's height, and looks along the camera's forward.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float unitsPerPixel = 2 * orthographicSize / Screen.height;
            Vector3 right = transform.rotation * new Vector3(1, 0, 0);
            Vector3 up = transform.rotation * new Vector3(0, 1, 0);
            Vector3 origin = transform.position +
                             right * ((position.x - Screen.width / 2f) * unitsPerPixel) +
                             up * ((position.y - Screen.height / 2f) * unitsPerPixel);
            return new Ray(origin, transform.forward);
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }

    public class AudioSource : Component
    {
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }
}
