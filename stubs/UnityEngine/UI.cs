// Stand-in for Unity's UI (UnityEngine.UI) and its events (UnityEngine.Events): controls keep their state, and a
// changed value fires the listeners that the scene wires, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        List<Action> listeners = new List<Action>();
        public void AddListener(Action call) { listeners.Add(call); }
        public void Invoke() { foreach (Action a in listeners.ToArray()) a(); }
    }

    public class UnityEvent<T>
    {
        List<Action<T>> listeners = new List<Action<T>>();
        public void AddListener(Action<T> call) { listeners.Add(call); }
        public void Invoke(T value) { foreach (Action<T> a in listeners.ToArray()) a(value); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public Font font;
        public int fontSize = 14;
        public HorizontalWrapMode horizontalOverflow;
        public VerticalWrapMode verticalOverflow;
    }

    public class Image : Graphic
    {
        public float fillAmount = 1;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public bool IsInteractable() { return interactable; }
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Selectable
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        /// <summary>
        /// No minValue or maxValue here, so any value is stored and sent to listeners, unlike
        /// Unity, which clamps it to the slider's range.
        /// </summary>
        public float value { get { return current; } set { if (current != value) { current = value; onValueChanged.Invoke(value); } } }
    }

    public class Dropdown : Selectable
    {
        int current;
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();
        /// <summary>
        /// Any index is kept, even with no options, unlike Unity, which clamps it to the option
        /// list.
        /// </summary>
        public int value { get { return current; } set { if (current != value) { current = value; onValueChanged.Invoke(value); } } }
    }

    public class Toggle : Selectable
    {
        bool current;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        public bool isOn { get { return current; } set { if (current != value) { current = value; onValueChanged.Invoke(value); } } }
    }
}
