/*
 * Tests the cone check on the XZ plane. Each frame Update rebuilds the two far corners of a
 * triangle pointing from center toward target, and the gizmo pass draws a green sphere at the
 * origin whenever target2 falls inside that triangle.
 */
using System.Collections.Generic;
using UnityEngine;
public class ConeTestSceneController : MonoBehaviour
{
    public List<GameObject> objects;
    public Transform center;
    public Transform target;
    public Transform target2;

    //triangle points
    Vector3 p1, p2;

    //distance in m
    float distance = 3;
    //angle in degree
    float angle = 30;

    void Update()
    {
        Vector3 d = target.position - center.position;
        // Rotating about the up axis keeps both corners in the horizontal plane, each distance
        // units from center and angle degrees apart.
        p1 = center.position + Quaternion.Euler(Vector3.up * (-angle / 2)) * d.normalized * distance;
        p2 = center.position + Quaternion.Euler(Vector3.up * (angle / 2)) * d.normalized * distance;
    }


    Vector2 Vector3ToVector2(Vector3 v)
    {
        return new Vector2(v.x, v.z);
    }

    bool PointInTri(Vector3 a, Vector3 b, Vector3 c, Vector3 p)
    {
        return PointInTri(Vector3ToVector2(a), Vector3ToVector2(b), Vector3ToVector2(c), Vector3ToVector2(p));
    }

    /// <summary>
    /// Barycentric test in which u weights b and v weights a around c. For example, a(0,0), b(1,0),
    /// c(0,1) and p(0.25,0.25) give u 0.25, v 0.5 and a sum of 0.75, so p is inside. The strict
    /// comparisons count points on an edge as outside.
    /// </summary>
    bool PointInTri(Vector2 a, Vector2 b, Vector2 c, Vector2 p)
    {
        Vector2 v0 = b - c;
        Vector2 v1 = a - c;
        Vector2 v2 = p - c;

        float dotv0v0 = Vector2.Dot(v0, v0);
        float dotv0v1 = Vector2.Dot(v0, v1);
        float dotv0v2 = Vector2.Dot(v0, v2);
        float dotv1v1 = Vector2.Dot(v1, v1);
        float dotv1v2 = Vector2.Dot(v1, v2);

        float inv = 1f / ((dotv0v0 * dotv1v1) - (dotv0v1 * dotv0v1));

        float u = ((dotv1v1 * dotv0v2) - (dotv0v1 * dotv1v2)) * inv;
        float v = ((dotv0v0 * dotv1v2) - (dotv0v1 * dotv0v2)) * inv;

        return u > 0 && v > 0 && (u + v < 1);
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(p1, 0.2f);

        Gizmos.color = Color.red;
        Gizmos.DrawSphere(p2, 0.2f);

        if (PointInTri(center.position, p1, p2, target2.position))
        {
            Gizmos.color = Color.green;
            Gizmos.DrawSphere(Vector3.zero, 0.5f);
        }
    }
}
