// Stand-in for the ControlFreak2 touch-input plug-in: its key reads hand on to Unity's Input.
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Input.GetKeyDown(key);
        }
    }
}
