// Replacement for the ControlFreak2 touch-input kit: each named control holds the value the host sets.
using System.Collections.Generic;

namespace ControlFreak2;

public static class CF2Input
{
    internal static readonly Dictionary<string, float> controls = new();
    public static float GetAxis(string name) => controls.GetValueOrDefault(name);
    public static bool GetButton(string name) => GetAxis(name) != 0;
}
