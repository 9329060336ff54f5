// Stand-in for Unity's UI (UnityEngine.UI): a label's text and colour and an image's fill, with nothing drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
    }

    public class Image : Component
    {
        float fill;

        /// <summary>Kept within 0..1, as Unity keeps it.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp(value, 0f, 1f);
        }

        public Transform rectTransform => transform;
    }
}
