// Stand-in for the Unity engine: UnityEvents and the uGUI components the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> calls = new List<Delegate>();
        public void RemoveAllListeners() => calls.Clear();
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);
        public void Invoke() { foreach (UnityAction c in calls.ToArray()) c(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> c in calls.ToArray()) c(arg0); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
        float from, to, duration, elapsed = -1f; bool unscaled;
        /// <summary>
        /// Fades color.a itself, which is why tests can read the fade from color. Unity's
        /// CrossFadeAlpha tweens the CanvasRenderer's alpha and leaves color unchanged.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            from = color.a; to = alpha; this.duration = duration; unscaled = ignoreTimeScale; elapsed = 0f;
            if (duration <= 0f) SetAlpha(1f);
        }
        void SetAlpha(float t)
        {
            var c = color; c.a = from + (to - from) * (t > 1f ? 1f : t); color = c;
            if (t >= 1f) elapsed = -1f;
        }
        void Update()
        {
            if (elapsed < 0f) return;
            elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            SetAlpha(elapsed / duration);
        }
    }

    public class Text : Graphic { public string text; }

    public class Image : Graphic
    {
        public Sprite sprite;
        float fill = 1f;
        public float fillAmount { get => fill; set { fill = value < 0f ? 0f : value > 1f ? 1f : value; } }
    }

    public class Selectable : Behaviour { public bool interactable = true; }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged { get; } = new SliderEvent();
        float min, max = 1f, val;
        public float minValue { get => min; set { min = value; Set(val); } }
        public float maxValue { get => max; set { max = value; Set(val); } }
        public float value { get => val; set => Set(value); }
        void Set(float v)
        {
            v = v < min ? min : v > max ? max : v;
            if (v == val) return;
            val = v; onValueChanged.Invoke(v);
        }
    }
}
