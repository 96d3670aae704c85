// Plain stand-in for Randomation Vehicle Physics, the outside vehicle package the game drives its cars with:
// only the state the game's scripts read, which the host sets as physics, AI and damage would.
using UnityEngine;

public class VehicleParent : MonoBehaviour { public int groundedWheels; }

public class Motor : MonoBehaviour { public float health = 1; }

public class StuntDetect : MonoBehaviour { public float score; }

public class FollowAI : MonoBehaviour { public Transform target; }

public static class GlobalControl { public static Vector3 worldUpDir = Vector3.up; }
