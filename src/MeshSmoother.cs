/*
 * Smooths the vertex positions of this object's mesh at start when DoSmooth is set, running the
 * pass Iterations times and then refreshing bounds and normals. Each pass moves a vertex toward
 * the average of its triangle neighbours.
 */
using UnityEngine;
using System;

public class MeshSmoother : MonoBehaviour
{
	public bool DoSmooth = false;
	public float Strength = 0.5f;
	public int Iterations = 1;

	void Start()
	{
		if (DoSmooth)
		{
			// Caches a new pointer to the MeshFilter component
			MeshFilter meshFilter = gameObject.GetComponent<MeshFilter>();

			for (int i = 0; i < Iterations; i++)
			{
				Smooth(meshFilter.mesh, Strength);
			}

			meshFilter.mesh.RecalculateBounds();
			meshFilter.mesh.RecalculateNormals();
		}
	}

	public static void Smooth(Mesh mesh, float strength)
	{
		Vector3[] verts = mesh.vertices;
		Vector3[] smoothedVerts = new Vector3[verts.Length];
		int[] tris = mesh.triangles;
		for (int i = 0; i < verts.Length; i++)
		{
			Vector3 temp = new Vector3();
			int numNeighbours = 0;
			for (int j = 0; j < tris.Length; j += 3)
			{
				// A corner matches by index or by identical position, so vertices split at seams
				// gather the same neighbours; the else-if chain counts each triangle at most once.
				if (tris[j] == i || verts[tris[j]].Equals(verts[i]))
				{
					temp += verts[tris[j + 1]] + verts[tris[j + 2]];
					numNeighbours += 2;
				}
				else if (tris[j + 1] == i || verts[tris[j + 1]].Equals(verts[i]))
				{
					temp += verts[tris[j]] + verts[tris[j + 2]];
					numNeighbours += 2;
				}
				else if (tris[j + 2] == i || verts[tris[j + 2]].Equals(verts[i]))
				{
					temp += verts[tris[j]] + verts[tris[j + 1]];
					numNeighbours += 2;
				}
				else
				{
					continue;
				}
				// Subtracting the vertex twice per triangle turns temp into a sum of offsets, so
				// temp / numNeighbours is the average offset and strength 0.5 moves the vertex
				// halfway there.
				temp -= 2f * verts[i];
			}

			smoothedVerts[i] = verts[i] + (temp / numNeighbours) * strength;
		}
		mesh.vertices = smoothedVerts;
	}

}
