using UnityEngine;
using ProBuilder2.Common;

public class HighlightNearestFace : MonoBehaviour
{
    pb_Object target;
    pb_Face nearest;
    public float travel = 50f;
	public float speed = .2f;

    void Start()
    {
        // The plane is travel by travel units with 25 by 25 subdivisions, each one a face to test.
        target = pb_ShapeGenerator.PlaneGenerator(travel, travel, 25, 25, Axis.Up, false);

        // pb_Object has a utility function for setting an entire mesh to
        // a material.  Use it like so.
        target.SetFaceMaterial(target.faces, pb_Constant.DefaultMaterial);
        // Shifted by half its size, so the plane covers 0..travel on x and z, the range the noise
        // position below produces.
        target.transform.position = new Vector3(travel * .5f, 0f, travel * .5f);

		// build the mesh
		target.ToMesh();
		target.Refresh();
		
        // Set up the camera so we can view our objects
        Camera c = Camera.main;
        c.transform.position = new Vector3(25f, 40f, 0f);
        c.transform.localRotation = Quaternion.Euler(new Vector3(65f, 0f, 0f));
    }

    void Update()
    {
        // Speed scales how fast the point wanders across the noise field.
        float t = Time.time * speed;
        Vector3 pos = new Vector3(
			Mathf.PerlinNoise(t, t) * travel, 
			2f, 
			Mathf.PerlinNoise(t+1f, t+1f) * travel);

		// set this objects position to traverse the target plane in object space
		transform.position = pos;

        // The mover is placed even without a target; only the highlight is skipped.
        if (target == null)
        {
            Debug.LogWarning("Missing the ProBuilder Mesh target!");
            return;
        }

		// since we're counting in object space, the transform's position must be
		// converted to local positioning
		Vector3 op = target.transform.InverseTransformPoint(transform.position);

		// remove highlight from prev. face
		if( nearest != null )
			target.SetFaceColor(nearest, Color.white);

		// move onto current highlight
		// parse through faces, looking for the closest to us
		int count = target.faces.Length;
        // Starting at infinity lets the first face always win the first comparison.
        float shortestDistance = Mathf.Infinity;
		// This needs at least one face, or indexing throws.
		nearest = target.faces[0];

		for( int i = 0; i < count; i++ )
		{
			float dist = Vector3.Distance(op, FaceCenter(target,target.faces[i]));

			// A strict comparison keeps the earlier face on a tie.
			if( dist < shortestDistance )
			{
			    shortestDistance = dist;
			    nearest = target.faces[i];
			}
		}

		// mark this face as highlighted ;)
		target.SetFaceColor(nearest, Color.blue);

		// tell the target to refresh its colors
		target.RefreshColors();
    }
	
	/// <summary>
	/// Averages the face's distinct vertices in object space, to compare with the local point.
	/// </summary>
	Vector3 FaceCenter(pb_Object pb, pb_Face face)
	{
		Vector3[] v = pb.vertices;
		Vector3 c = Vector3.zero;
		
		// Iterate through this face's vertices
		foreach(int i in face.distinctIndices)
		{
			c.x += v[i].x;
			c.y += v[i].y;
			c.z += v[i].z;
		}

		float count = face.distinctIndices.Length;
		
		c.x /= count;
		c.y /= count;
		c.z /= count;
		
		return c;
	}
}
