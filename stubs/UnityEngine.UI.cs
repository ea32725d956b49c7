// Stand-in for Unity's UI, event and scene modules (UnityEngine.UI, UnityEngine.EventSystems,
// UnityEngine.SceneManagement): only the members this game calls.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            System.Action listeners = () => { };
            public void AddListener(System.Action listener) => listeners += listener;
            public void Invoke() => listeners();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public Vector3 position;
    }

    public class EventTrigger : MonoBehaviour
    {
        public virtual void OnPointerClick(PointerEventData eventData)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// This only logs. Unity would load the scene, so no scene's objects are built or swapped
        /// here.
        /// </summary>
        public static void LoadScene(string sceneName) => Debug.Log("LoadScene " + sceneName);
        public static void LoadScene(int sceneBuildIndex) => Debug.Log("LoadScene " + sceneBuildIndex);
    }
}
