// Stand-in for the camera script of Unity's Standard Assets (UnityStandardAssets.Cameras): each frame
// it turns its object to face the target.
using System;
using UnityEngine;

namespace UnityStandardAssets.Cameras {

	public class LookatTarget : MonoBehaviour {
		public Transform target;

		public void SetTarget (Transform newTransform) => target = newTransform;

		void LateUpdate () {
			if (!target) return;
			var d = target.position - transform.position;
			float toDegrees = 180 / MathF.PI;
			transform.eulerAngles = new Vector3 (-MathF.Atan2 (d.y, MathF.Sqrt (d.x * d.x + d.z * d.z)) * toDegrees, MathF.Atan2 (d.x, d.z) * toDegrees, 0);
		}
	}
}
