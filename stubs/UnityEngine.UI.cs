// Stand-in for Unity UI (UnityEngine.UI): a text label and a scroll view's position, kept headless.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class ScrollRect : MonoBehaviour
    {
        public float horizontalNormalizedPosition;
    }
}
