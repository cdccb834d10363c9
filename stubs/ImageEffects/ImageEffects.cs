// Stand-ins for the camera image-effect scripts (renderer scripts, not rebuilt): each keeps only the
// fields the game sets; turning one on or off is its Behaviour.enabled.
using UnityEngine;

public class VortexEffect : MonoBehaviour { public float angle; }
public class Fisheye : MonoBehaviour { public float strengthX, strengthY; }
public class TwirlEffect : MonoBehaviour { public float angle; public Vector2 radius; }
public class Vignetting : MonoBehaviour { public float intensity; }
public class MotionBlur : MonoBehaviour { public float blurAmount; }
public class SepiaToneEffect : MonoBehaviour { }
