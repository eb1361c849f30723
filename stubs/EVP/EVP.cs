// Stand-in for the vehicle-physics add-on: its input, camera and pause components hold the
// members the scripts set. No vehicle is simulated.
using UnityEngine;

namespace EVP
{
	public class VehicleStandardInput : MonoBehaviour
	{
	}

	public class VehicleCameraController : MonoBehaviour
	{
		public class SmoothFollowSettings
		{
			public bool followVelocity = true;
		}

		public Transform target;
		public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings ();

		public override string ToString ()
		{
			return base.ToString () + " target " + (target == null ? "none" : target.gameObject.name) + (smoothFollowSettings.followVelocity ? " followVelocity" : "");
		}
	}

	public class RigidbodyPause : MonoBehaviour
	{
		public bool pause;

		public override string ToString ()
		{
			return base.ToString () + (pause ? " paused" : "");
		}
	}
}
