// Stand-in for CnControls' CnInputManager: hands on to Input.GetAxis.
using UnityEngine;

namespace CnControls
{
    public static class CnInputManager
    {
        public static float GetAxis(string name) { return Input.GetAxis(name); }
    }
}
