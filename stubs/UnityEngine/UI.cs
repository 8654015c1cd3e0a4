// Stand-in for the Unity engine (not the engine itself): the uGUI components the program drives.
// They keep the state the program sets; the host's part reads it back and clicks buttons through
// onClick.Invoke().
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private List<UnityAction> oyentes = new List<UnityAction>();
        public void AddListener(UnityAction call) { oyentes.Add(call); }
        public void Invoke() { foreach (UnityAction a in oyentes.ToArray()) a(); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        /// <summary>The alpha the last CrossFadeAlpha went to (the fade itself takes no time here).</summary>
        public float alpha { get; private set; } = 1;
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { this.alpha = alpha; }
    }

    public class Image : Graphic { public Sprite sprite; }
    public class Text : Graphic { public string text = ""; }

    public struct ColorBlock { public Color disabledColor; }

    public class Selectable : MonoBehaviour
    {
        public enum Transition { None, ColorTint }

        public Transition transition = Transition.ColorTint;
        public ColorBlock colors;
        public bool interactable = true;
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable { public float value; }
}
