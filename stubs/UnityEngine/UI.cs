// Plain stand-in for the Unity engine's UI (UnityEngine.UI): graphics, text, images, sliders and the grid layout.

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;

        public void SetNativeSize()
        {
            rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }

    /// <summary>Places its active children every frame in rows of constraintCount cells, row 0 at the top, centred.</summary>
    public class GridLayoutGroup : MonoBehaviour
    {
        public int constraintCount = 1;
        public Vector2 cellSize = new Vector2(100, 100);
        public Vector2 spacing;

        internal void SetLayout()
        {
            var cells = transform.children.FindAll(c => c.gameObject.activeSelf);
            int rows = (cells.Count + constraintCount - 1) / constraintCount;
            float stepX = cellSize.x + spacing.x, stepY = cellSize.y + spacing.y;
            for (int i = 0; i < cells.Count; i++)
                cells[i].localPosition = new Vector3(
                    (i % constraintCount - (constraintCount - 1) / 2f) * stepX,
                    ((rows - 1) / 2f - i / constraintCount) * stepY, 0);
        }
    }
}
