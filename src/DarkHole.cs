using UnityEngine;

/// <summary>
/// Projectile that grows each frame and, on hitting something with a mesh, raises nearby vertices
/// of that object's mesh, then destroys itself.
/// </summary>
public class DarkHole : MonoBehaviour {
	Mesh mesh;

	void Start () {
	}

	void Update () {
		transform.localScale -= new Vector3(-0.02f, -0.02f, -0.02f);	//СТАНОВИТСЯ ВСЕ БОЛЬШЕ
	}

	void OnTriggerEnter(Collider other) {
	}

	void OnCollisionEnter(Collision collision) {		//ПРИ КАСАНИИ И ДЕФОРМАЦИИ
		// A body without a MeshFilter, such as the player, is passed by. Reading .mesh gives the
		// hit object its own mesh instance, so other objects are not deformed.
		if (!collision.gameObject.GetComponent<MeshFilter>())
			return;
		mesh = collision.gameObject.GetComponent<MeshFilter>().mesh;

		var vertices = mesh.vertices;

		for (int i = 0; i < vertices.Length; ++i)  {
			// Vertices within 1.4 local units of the first contact point are lifted by 0.5.
			if (Vector3.Distance(collision.gameObject.transform.InverseTransformPoint(collision.contacts[0].point), vertices[i]) < 1.4f)  {
				vertices[i] += new Vector3(0f, 0.5f, 0f);
			}
		}

		mesh.vertices = vertices;
		mesh.RecalculateNormals();
		mesh.RecalculateBounds();

		Destroy (gameObject);	//УНИЧТОЖЕНИЕ
	}
}
