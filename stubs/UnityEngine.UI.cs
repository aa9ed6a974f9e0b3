// Stand-in for Unity's UnityEngine.UI (Unity is the host and is not on these machines): only the
// members the scripts use. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        /// <summary>
        /// The Image on the button's own object.
        /// </summary>
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Text : MonoBehaviour
    {
        public string text { get; set; } = "";
    }
}
