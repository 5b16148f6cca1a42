// Stand-in of the Unity engine, written for this project: UI texts and buttons, their events,
// the event system and scene loading.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> m_listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            m_listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction listener in m_listeners)
            {
                listener();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();

        /// <summary>
        /// Host side: a left-button press, or on Android a touch, over the button in the next frame.
        /// </summary>
        public void Press()
        {
            Input.ClickUI();
            EventSystem.s_pressed = this;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        internal static Button s_pressed;

        /// <summary>
        /// The active event system of the scene.
        /// </summary>
        public static EventSystem current
        {
            get
            {
                List<EventSystem> active = Engine.Active<EventSystem>();
                return active.Count > 0 ? active[0] : null;
            }
        }

        /// <summary>
        /// True in the frame of a click on the UI.
        /// </summary>
        public bool IsPointerOverGameObject()
        {
            return IsPointerOverGameObject(-1);
        }

        /// <summary>
        /// True in the frame of a click (-1) or of the finger's touch on the UI.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId)
        {
            return Input.s_pointerOverUI == pointerId;
        }

        /// <summary>
        /// A pressed button invokes onClick only when it is active and interactable.
        /// </summary>
        private void Update()
        {
            Button pressed = s_pressed;
            s_pressed = null;

            if (pressed != null && pressed.gameObject.activeInHierarchy && pressed.interactable)
            {
                pressed.onClick.Invoke();
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene replaces the current one at the start of the next frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.Load(sceneName);
        }
    }
}
