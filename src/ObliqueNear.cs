/*
 * Before each cull, replaces the camera's projection with an oblique one whose near plane is a
 * horizontal plane through the plane transform's position with a downward normal. Geometry on one
 * side of that plane is then clipped by the near plane.
 */
using System;
using UnityEngine;

[Serializable]
public class ObliqueNear : MonoBehaviour
{
    public Transform plane;

    public virtual Matrix4x4 CalculateObliqueMatrix(Matrix4x4 projection, Vector4 clipPlane)
    {
        // q is the clip-space corner opposite the plane, taken back to camera space by the inverse
        // projection. Scaling the plane by 2 / dot(plane, q) makes it meet that corner on the far
        // plane.
        Vector4 q = projection.inverse * new Vector4(Mathf.Sign(clipPlane.x), Mathf.Sign(clipPlane.y), 1f, 1f);
        Vector4 c = clipPlane * (2f / Vector4.Dot(clipPlane, q));
        // third row = clip plane - fourth row
        projection[2] = c.x - projection[3];
        projection[6] = c.y - projection[7];
        projection[10] = c.z - projection[11];
        projection[14] = c.w - projection[15];
        return projection;
    }

    public virtual void OnPreCull()
    {
        Matrix4x4 projection = camera.projectionMatrix;
        Matrix4x4 worldToCameraMatrix = camera.worldToCameraMatrix;
        Vector3 point = worldToCameraMatrix.MultiplyPoint(plane.position);
        // The world down vector is turned into camera space because the projection works on
        // camera-space planes.
        Vector3 normal = worldToCameraMatrix.MultiplyVector(-Vector3.up);
        normal.Normalize();
        Vector4 clipPlane = normal;
        // w puts point on the plane, since dot(normal, point) + w = 0.
        clipPlane.w = -Vector3.Dot(normal, point);
        camera.projectionMatrix = CalculateObliqueMatrix(projection, clipPlane);
    }
}
