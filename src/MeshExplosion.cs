/*
 * Splash starts a coroutine that breaks this object's mesh into separate triangle objects, each
 * with a box collider and a rigidbody pushed outward from this object's position, then hides the
 * original renderer and destroys the object after 0.8 seconds.
 */
using System.Collections;
using UnityEngine;

public class MeshExplosion : MonoBehaviour
{

	IEnumerator SplitMesh()
	{
		MeshFilter MF = GetComponent<MeshFilter>();
		
		MeshRenderer MR = GetComponent<MeshRenderer>();
		
		Mesh M = MF.mesh;
		
		Vector3[] verts = M.vertices;
		
		Vector3[] normals = M.normals;
		
		Vector2[] uvs = M.uv;

		for (int submesh = 0; submesh < M.subMeshCount; submesh++)
		{
			
			int[] indices = M.GetTriangles(submesh);
			
			for (int i = 0; i < indices.Length / 5; i += 3)
			{
				Vector3[] newVerts = new Vector3[3];
				
				Vector3[] newNormals = new Vector3[3];
				
				Vector2[] newUvs = new Vector2[3];
				
				for (int n = 0; n < 3; n++)
				{
					int index = indices[i + n];
					
					newVerts[n] = verts[index];
					
					newUvs[n] = uvs[index];
					
					newNormals[n] = normals[index];
				}
				
				
				Mesh mesh = new Mesh();
				
				mesh.vertices = newVerts;
				
				mesh.normals = newNormals;
				
				mesh.uv = newUvs;

				// Listing the triangle in both windings makes it visible from either side.
				mesh.triangles = new int[] {0, 1, 2, 2, 1, 0};

				GameObject GO = new GameObject("Triangle " + (i / 3));
				
				GO.transform.position = transform.position;
				
				GO.transform.rotation = transform.rotation;
				
				GO.AddComponent<MeshRenderer>().material = MR.materials[submesh];
				
				GO.AddComponent<MeshFilter>().mesh = mesh;
				
				GO.AddComponent<BoxCollider>();

				GO.AddComponent<Rigidbody>().AddExplosionForce(10.0f, transform.position, 30);
				
				// Pieces keep their world z and move only in x and y.
				GO.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;
				
				// Each piece lives a random 0 to 2 seconds; pieces are not children, so some
				// outlast this object.
				Destroy(GO, Random.Range(0.0f, 2.0f));
			}
		}
		
		MR.enabled = false;
		
		yield return new WaitForSeconds(0.8f);
		
		Destroy(this.gameObject);
	}

	public void  Splash()
	{
		StartCoroutine(SplitMesh());
	}


}
