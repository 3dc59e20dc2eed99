// Stands in for the Unity engine: UI components that keep their state, and pointer events.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// Unity's Slider also has a minValue; this stub has none and always clamps from 0.
        /// </summary>
        float sliderValue, max = 1;
        public float maxValue { get => max; set { max = value; this.value = sliderValue; } }
        /// <summary>Kept within 0..maxValue.</summary>
        public float value { get => sliderValue; set => sliderValue = Mathf.Clamp(value, 0, max); }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position { get; set; }
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName) { }
    }
}
