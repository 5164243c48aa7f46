/*
 * Draws a flat triangular cone indicator as a runtime mesh. Setup stores the apex and the two far
 * corners. Show adds the mesh components and calls Render, which rebuilds a single triangle lifted
 * slightly above the ground plane.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConeScopeVisualizer : ScopeVisualizer
{
    Mesh mesh;
    Vector3 center;
    Vector3 p1;
    Vector3 p2;
    float verticalOffset = 0.1f;

    public void Setup(float angle, float distance) {
        center = Vector3.zero;
        // The corners lie half the angle to either side of forward around the up axis: angle 90
        // and distance 4 give corners 45 degrees left and right, 4 units from the apex.
        p1 = Quaternion.Euler(Vector3.up * -angle / 2) * Vector3.forward * distance;
        p2 = Quaternion.Euler(Vector3.up * angle / 2) * Vector3.forward * distance;
    }

    public override void Show() {
        CreateComponents();
        Render();
    }

    private void CreateComponents() {
        mesh = new Mesh();
        gameObject.AddComponent<MeshFilter>();
        GetComponent<MeshFilter>().mesh = mesh;

        gameObject.AddComponent<MeshRenderer>();
        GetComponent<MeshRenderer>().useLightProbes = false;
        GetComponent<MeshRenderer>().castShadows = false;
        GetComponent<MeshRenderer>().receiveShadows = false;
    }

    public void Render() {
        if (mesh == null) {
            Debug.LogError("ERROR: NOT INITIALIZED MESH");
            return;
        }
        mesh.Clear();

        List<Vector3> vertices = new List<Vector3>();

        vertices.Add(new Vector3(center.x, verticalOffset, center.z));
        vertices.Add(new Vector3(p1.x, verticalOffset, p1.z));
        vertices.Add(new Vector3(p2.x, verticalOffset, p2.z));
        mesh.vertices = vertices.ToArray();

        mesh.triangles = new int[] { 0, 1, 2 };
    }
}
