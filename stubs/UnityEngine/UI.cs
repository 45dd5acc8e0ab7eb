// Stand-in for Unity's events, its UI package and TextMeshPro, with only the members the scripts in
// src/ call. A click on a button is onClick.Invoke().
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text { get; set; }
    }

    public class TMP_Dropdown : MonoBehaviour
    {
        /// <summary>-1 is no selection.</summary>
        public int value { get; set; }
    }
}
