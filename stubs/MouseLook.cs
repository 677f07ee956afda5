// Stand-in for the engine's standard mouse-look script (not the engine's): DebugOnWEB only turns it on and off.
using UnityEngine;

public class MouseLook : MonoBehaviour {
}
