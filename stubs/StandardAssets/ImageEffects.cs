// Stand-ins for Unity's Standard Assets image effects: a camera effect that is switched on and off;
// nothing is drawn.
using UnityEngine;

public class FastBloom : MonoBehaviour
{
}

public class ColorCorrectionCurves : MonoBehaviour
{
}
