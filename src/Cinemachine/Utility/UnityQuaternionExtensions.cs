/*
 * Rotation math helpers for cameras that work against a chosen world up direction instead of the
 * rotation's own axes. One blends two rotations while keeping the blend's frame tied to the up
 * vector. One normalizes a quaternion as a four-component vector. One measures the pitch and yaw
 * that would turn a rotation's forward axis toward a direction, and one applies a pitch and yaw to
 * a rotation. Both of the last two use a Vector2 with pitch in x and yaw in y.
 */
using UnityEngine;

namespace Cinemachine.Utility
{
    /// <summary>
    /// Extensions methods for Unity quaternions
    /// </summary>
    public static class UnityQuaternionExtensions
    {
        /// <summary>
        /// Interpolate between qA and qB with reference to a third "up" quaternion.
        /// All parameters interpreted as quaternion rotations in world space.
        /// </summary>
        /// <param name="qA">Quaternion A.</param>
        /// <param name="qB">Quaternion B.</param>
        /// <param name="t">Interpolate between A=0, B=1.</param>
        /// <param name="up">The reference up vector, which will be held fixed during the interpolation</param>
        /// <returns>The interpolated quaternion</returns>
        public static Quaternion SlerpWithReferenceUp(
            Quaternion qA, Quaternion qB, float t, Vector3 up)
        {
            // Both rotations' forward axes are flattened onto the plane perpendicular to up, and
            // these flat directions anchor the shared frame below.
            var dirA = (qA * Vector3.forward).ProjectOntoPlane(up);
            var dirB = (qB * Vector3.forward).ProjectOntoPlane(up);
            // When either forward points along up, its flattened vector vanishes and no frame can
            // be built, so a plain slerp is used instead.
            if (dirA.AlmostZero() || dirB.AlmostZero())
                return Quaternion.Slerp(qA, qB, t);

            // q0 faces along A's flattened forward with up as its up, so both inputs are expressed
            // relative to a frame that keeps up fixed.
            Quaternion q0 = Quaternion.LookRotation(dirA, up);
            Vector3 e0 = (Quaternion.Inverse(q0) * qA).eulerAngles;
            Vector3 e1 = (Quaternion.Inverse(q0) * qB).eulerAngles;
            // Each Euler angle is blended with LerpAngle, which takes the shorter way round:
            // blending 350 and 10 at t = 0.5 gives 0, not 180.
            Quaternion q1 = Quaternion.Euler(
                Mathf.LerpAngle(e0.x, e1.x, t),
                Mathf.LerpAngle(e0.y, e1.y, t),
                Mathf.LerpAngle(e0.z, e1.z, t));
            return q0 * q1;
        }

        /// <summary>
        /// Return a normalized version of the quaternion.
        /// </summary>
        /// <param name="q">The input quaternion</param>
        /// <returns>The normalized quaternion instance</returns>
        public static Quaternion Normalized(this Quaternion q)
        {
            // Scaling the four components as one vector to length 1 gives the unit quaternion that
            // Unity's rotation functions assume.
            Vector4 v = new Vector4(q.x, q.y, q.z, q.w).normalized;
            return new Quaternion(v.x, v.y, v.z, v.w);
        }

        /// <summary>
        /// Computes the xy euler angles that will orient the z axis towards lookAtDir, while keeping
        /// the camera's local x-axis as level as possible with respect to worldUp.
        /// </summary>
        /// <param name="orient">The Quaternion representing the camera's orientation</param>
        /// <param name="lookAtDir">The goal look at direction</param>
        /// <param name="worldUp">The reference up vector. The function will followup to ensure the x-axis is level to this vector</param>
        public static Vector2 GetCameraRotationToTarget(
            this Quaternion orient, Vector3 lookAtDir, Vector3 worldUp)
        {
            // A zero direction has no heading, so no rotation is reported.
            if (lookAtDir.AlmostZero())
                return Vector2.zero;

            // Working in the rotation's own space makes Vector3.forward the current look
            // direction, so both angles come out relative to it.
            Quaternion toCameraSpace = Quaternion.Inverse(orient);
            Vector3 up = toCameraSpace * worldUp;
            lookAtDir = toCameraSpace * lookAtDir;
            float yaw = 0;
            // Yaw stays 0 when the target lies along up, because its flat projection then has no
            // heading and pitch alone covers it.
            Vector3 targetFlat = lookAtDir.ProjectOntoPlane(up);
            if (!targetFlat.AlmostZero())
            {
                Vector3 meFlat = Vector3.forward.ProjectOntoPlane(up);
                // If the current forward is parallel to up, it has no flat heading, so a projected
                // down or up axis is used as the reference.
                if (meFlat.AlmostZero())
                {
                    if (Vector3.Dot(Vector3.forward, up) > 0)
                        meFlat = Vector3.down.ProjectOntoPlane(up);
                    else
                        meFlat = Vector3.up.ProjectOntoPlane(up);
                }
                yaw = meFlat.SignedAngle(targetFlat, up);
            }
            Quaternion q = Quaternion.AngleAxis(yaw, up);
            // Pitch is measured after the yaw is applied, from the yawed forward to the target
            // around the yawed right axis.
            float pitch = (q * Vector3.forward).SignedAngle(lookAtDir, q * Vector3.right);
            return new Vector2(pitch, yaw);
        }

        /// <summary>
        /// Applies the rotation to an orientation Quaternion, using the up to define an upwards direction.
        /// Similar in function to Update(), but uses worldUp instead of it's own transform's concept of worldUp.
        /// </summary>
        /// <param name="orient">The Quaternion representing the camera's orientation</param>
        /// <param name="rot">The x and y rotations to apply, usually pitch and yaw</param>
        /// <param name="worldUp">The reference up direction. Horizontal rotation will be along this axis</param>
        public static Quaternion ApplyCameraRotation(
            this Quaternion orient, Vector2 rot, Vector3 worldUp)
        {
            // Pitch multiplies on the right, so it turns about the local right axis. Yaw
            // multiplies on the left, so it turns about worldUp in world space whatever the
            // current orientation.
            Quaternion aroundRight = Quaternion.AngleAxis(rot.x, Vector3.right);
            return Quaternion.AngleAxis(rot.y, worldUp) * orient * aroundRight;
        }
    }
}
