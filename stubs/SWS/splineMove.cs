// Stand-in for the waypoint add-on's mover: enabling it starts a walk along a path; nothing moves
// here.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
	}
}
