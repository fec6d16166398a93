// Stand-in for Unity's UI package (UnityEngine.UI): texts, images, sliders and buttons as plain
// values. Nothing is drawn; a colour change is applied at once.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>
    /// Graphic's colour changes take effect at once here, and nothing is drawn.
    /// </summary>
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform { get { return GetComponent<RectTransform>() ?? gameObject.AddComponent<RectTransform>(); } }

        /// <summary>
        /// CrossFadeColor sets color at once and ignores duration and ignoreTimeScale; Unity
        /// instead tweens the CanvasRenderer colour over the duration and leaves color as it was.
        /// </summary>
        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            color = useAlpha ? targetColor : new Color(targetColor.r, targetColor.g, targetColor.b, color.a);
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, disabledColor;
        public float colorMultiplier, fadeDuration;

        public static ColorBlock defaultColorBlock
        {
            get
            {
                return new ColorBlock
                {
                    normalColor = Color.white,
                    highlightedColor = new Color(0.9f, 0.9f, 0.9f),
                    pressedColor = new Color(0.75f, 0.75f, 0.75f),
                    disabledColor = new Color(0.75f, 0.75f, 0.75f, 0.5f),
                    colorMultiplier = 1f,
                    fadeDuration = 0.1f
                };
            }
        }
    }

    public class Selectable : MonoBehaviour
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }
        protected enum SelectionState { Normal, Highlighted, Pressed, Selected, Disabled }

        public ColorBlock colors = ColorBlock.defaultColorBlock;
        public Transition transition = Transition.ColorTint;
        public Graphic targetGraphic;
        bool _interactable = true;

        public bool interactable
        {
            get { return _interactable; }
            set
            {
                if (_interactable == value) return;
                _interactable = value;
                DoStateTransition(CurrentState, false);
            }
        }

        /// <summary>False when it, or a CanvasGroup on it or above it, is not interactable.</summary>
        public bool IsInteractable()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group != null && !group.interactable) return false;
            }
            return _interactable;
        }

        protected SelectionState CurrentState { get { return IsInteractable() ? SelectionState.Normal : SelectionState.Disabled; } }

        protected virtual void OnEnable() { DoStateTransition(CurrentState, true); }

        /// <summary>
        /// This body is empty, so colours and sprites never change with the state; Unity's
        /// Selectable applies the transition here, such as the tint from colors.
        /// </summary>
        protected virtual void DoStateTransition(SelectionState state, bool instant) { }
    }

    public class Slider : Selectable
    {
        /// <summary>
        /// Slider's value is a plain field: Unity's Slider clamps it to its range and raises
        /// onValueChanged.
        /// </summary>
        public float value;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) { listeners.Add(call); }
            public void Invoke() { foreach (Action call in listeners.ToArray()) call(); }
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>Stand-in only: a click. The listeners run only when the button is active and interactable.</summary>
        public bool Press()
        {
            if (!gameObject.activeInHierarchy || !IsInteractable()) return false;
            DoStateTransition(SelectionState.Pressed, false);
            onClick.Invoke();
            DoStateTransition(CurrentState, false);
            return true;
        }
    }
}
