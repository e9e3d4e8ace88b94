// Stand-in of the Unity engine, written from the callers in src/: Selectable and the values it holds
// (ColorBlock, Navigation, SpriteState, AnimationTriggers), and Button, a plain Selectable. A press on an
// interactable Selectable selects it.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Only pointer presses are handled, while Unity's Selectable also takes select, deselect,
    /// pointer enter, exit and up, and move events for its transitions and navigation.
    /// </summary>
    public class Selectable : MonoBehaviour, IPointerDownHandler
    {
        public enum Transition { None, ColorTint }

        Navigation m_Navigation = new Navigation { mode = Navigation.Mode.Automatic };
        ColorBlock m_Colors = new ColorBlock
        {
            normalColor = new Color(1f, 1f, 1f, 1f),
            highlightedColor = new Color(245f / 255f, 245f / 255f, 245f / 255f, 1f),
            pressedColor = new Color(200f / 255f, 200f / 255f, 200f / 255f, 1f),
            disabledColor = new Color(200f / 255f, 200f / 255f, 200f / 255f, 128f / 255f),
            colorMultiplier = 1f,
            fadeDuration = 0.1f
        };
        AnimationTriggers m_AnimationTriggers = new AnimationTriggers();

        public Navigation navigation { get { return m_Navigation; } set { m_Navigation = value; } }
        public Transition transition { get; set; } = Transition.ColorTint;
        public ColorBlock colors { get { return m_Colors; } set { m_Colors = value; } }
        public SpriteState spriteState { get; set; }
        public AnimationTriggers animationTriggers { get { return m_AnimationTriggers; } set { m_AnimationTriggers = value; } }
        public Graphic targetGraphic { get; set; }
        public bool interactable { get; set; } = true;

        public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
        public Animator animator { get { return GetComponent<Animator>(); } }

        /// <summary>False when not interactable or when a CanvasGroup on the way up forbids it.</summary>
        public virtual bool IsInteractable()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup g = t.GetComponent<CanvasGroup>();
                if (g == null || !g.enabled) continue;
                if (!g.interactable) return false;
                if (g.ignoreParentGroups) break;
            }
            return interactable;
        }

        /// <summary>Makes this object the selected one of the current EventSystem.</summary>
        public virtual void Select()
        {
            EventSystem.current.SetSelectedGameObject(gameObject);
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            // The pointer button is not checked, while Unity's Selectable only reacts to a
            // left-button press here.
            if (IsInteractable() && navigation.mode != Navigation.Mode.None)
                EventSystem.current.SetSelectedGameObject(gameObject, eventData);
        }

        internal bool IsActiveAndInteractable()
        {
            return enabled && gameObject.activeInHierarchy && IsInteractable();
        }
    }

    /// <summary>
    /// This Button has no onClick, while Unity's Button raises onClick on a pointer click or a
    /// submit.
    /// </summary>
    public class Button : Selectable { }

    public struct ColorBlock
    {
        public Color normalColor { get; set; }
        public Color highlightedColor { get; set; }
        public Color pressedColor { get; set; }
        public Color disabledColor { get; set; }
        public float colorMultiplier { get; set; }
        public float fadeDuration { get; set; }
    }

    public struct Navigation
    {
        public enum Mode { None = 0, Automatic = 3 }

        public Mode mode { get; set; }
        public Selectable selectOnUp { get; set; }
        public Selectable selectOnDown { get; set; }
        public Selectable selectOnLeft { get; set; }
        public Selectable selectOnRight { get; set; }
    }

    public struct SpriteState
    {
        public Sprite highlightedSprite { get; set; }
        public Sprite pressedSprite { get; set; }
        public Sprite disabledSprite { get; set; }
    }

    public class AnimationTriggers
    {
        public string normalTrigger { get; set; } = "Normal";
        public string highlightedTrigger { get; set; } = "Highlighted";
        public string pressedTrigger { get; set; } = "Pressed";
        public string disabledTrigger { get; set; } = "Disabled";
    }
}
