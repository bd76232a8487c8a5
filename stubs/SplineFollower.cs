// A plain stand-in for the spline follower: it follows the plainest spline, a straight line along
// +z from the origin, with only the members that src/ calls.
using UnityEngine;

namespace Dreamteck.Splines
{
    public class SplineFollower : MonoBehaviour
    {
        public float followSpeed;

        public FollowerMotion motion = new FollowerMotion();

        private float distance;

        private void Update()
        {
            this.distance += this.followSpeed * Time.deltaTime;
            this.transform.position = new Vector3(0f, 0f, this.distance) + this.motion.offset;
        }
    }

    public class FollowerMotion
    {
        public Vector3 offset;
    }
}
