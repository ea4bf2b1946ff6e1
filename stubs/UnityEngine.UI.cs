// Stand-in for Unity's UI slider and scene manager; see UnityEngine.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class SliderEvent : List<Action<float>> { public void AddListener(Action<float> call) => Add(call); }
    public class Slider : MonoBehaviour
    {
        float current;
        public readonly SliderEvent onValueChanged = new();
        /// <summary>
        /// Unlike Unity's slider, every set notifies the listeners, even when unchanged, and
        /// nothing is clamped.
        /// </summary>
        public float value { get => current; set { current = value; onValueChanged.ForEach(call => call(value)); } }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string requested;
        public static void LoadScene(string sceneName) { requested = sceneName; Console.WriteLine("Scene " + sceneName + " loaded"); }
    }
}
