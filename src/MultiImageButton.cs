/*
 * A Button that tints every Graphic under its transform, not just the target graphic.
 * DoStateTransition picks the colour for the selection state. When the object is active in the
 * hierarchy, it fades all those graphics toward that colour. The graphics are collected on first
 * use and cached.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiImageButton : Button {

    Graphic[] m_graphics;
    protected Graphic[] Graphics
    {
        get
        {
            if (m_graphics == null)
            {
                // Collected once: graphics added under the button later are not tinted. The
                // button's own Graphic is included along with its children.
                m_graphics = transform.GetComponentsInChildren<Graphic>();
            }
            return m_graphics;
        }
    }

    protected override void DoStateTransition(SelectionState state, bool instant)
    {
        Color tintColor;
        switch (state)
        {
            case SelectionState.Normal:
                tintColor = colors.normalColor;
                break;
            case SelectionState.Highlighted:
                tintColor = colors.highlightedColor;
                break;
            case SelectionState.Pressed:
                tintColor = colors.pressedColor;
                break;
            case SelectionState.Disabled:
                tintColor = colors.disabledColor;
                break;
            default:
                // A state with no case above tints to black.
                tintColor = Color.black;
                break;
        }

        if (gameObject.activeInHierarchy)
        {
            switch (transition)
            {
                case Transition.ColorTint:
                    // The tint is scaled by the multiplier, for example a grey of 0.5 with a
                    // multiplier of 2 gives 1.0 per channel.
                    ColorTween(tintColor * colors.colorMultiplier, instant);
                    break;
                default:
                    // Any transition other than ColorTint throws, but only while the object is
                    // active in the hierarchy.
                    throw new System.NotSupportedException();
            }
        }
    }

    void ColorTween(Color targetColor, bool instant)
    {
        // A target graphic must still be assigned; without one, no child is tinted.
        if (targetGraphic == null)
            return;
        foreach (var item in Graphics)
        {
            // Instant mode fades in zero seconds. The two true arguments make the fade ignore time
            // scale and change alpha as well.
            item.CrossFadeColor(targetColor, instant ? 0f : colors.fadeDuration, true, true);
        }
    }
}
