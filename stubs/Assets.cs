// Stand-ins for bought assets: the car controller and camera, SmoothFollow, and DOTween (imported, unused).
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour { }
public class RCC_Camera : MonoBehaviour { public Transform playerCar; }

namespace UnityStandardAssets.Utility { public class SmoothFollow : MonoBehaviour { } }
namespace DG.Tweening { }
