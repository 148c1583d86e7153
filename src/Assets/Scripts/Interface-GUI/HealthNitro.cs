/*
 * Draws health and nitro gauges as mask meshes rebuilt from a clamped 0-100 percentage, with nitro
 * mirrored on x, and plays the nitro particle effect only when nitro is full.
 */
using UnityEngine;

public class HealthNitro : MonoBehaviour {

	public ParticleSystem nitroParticleSystem;
	public MeshFilter healthMaskMesh;
	public MeshFilter nitroMaskMesh;
	public Color healthColor;
	public Color nitroColor;
	/// <summary>
	/// Side length, in mesh units, of the mask polygon; percentages are scaled onto 0-130.
	/// </summary>
	const int maskPolygonScale = 130;
	public static HealthNitro instance;

    private void Awake()
    {
        instance = this;
    }

	public void UpdateHealth(float percentage) {
		if(percentage > 100) {
			percentage = 100;
		} else if(percentage < 0) {
			percentage = 0;
		}
		
		if(healthMaskMesh) {
            healthMaskMesh.mesh.Clear();
            healthMaskMesh.mesh.vertices = GetVertices(percentage);
            healthMaskMesh.mesh.triangles = new int[] { 0, 1, 2, 3, 4, 5 };
            healthMaskMesh.mesh.RecalculateNormals();
		}
	}

	/// <summary>
	/// Returns two triangles, (0,1,2) above and (3,4,5) below the x axis, whose area shrinks as
	/// percentage rises. From 0 to 50 the lower tip moves from (0,-130) to (130,0), and from 50 to
	/// 100 the upper tip moves from (130,0) to (0,130), so both triangles are flat at 100. Example:
	/// 75 scales to 97.5, so vertex 2 is (65,65) and the lower triangle is flat.
	/// </summary>
	public Vector3[] GetVertices(float percentage, bool nitro = false) {
		percentage = percentage * maskPolygonScale / 100;
		int factor = 1;
		if(nitro) {
			factor = -1;
		}
		Vector3[] vertices = new Vector3[6];
		vertices[0].x = 0;
		vertices[0].y = 0;
		
		vertices[1].x = 0;
		vertices[1].y = maskPolygonScale;
		
		vertices[2].x = (maskPolygonScale - Mathf.Max((percentage - 65) * 2, 0)) * factor;
		vertices[2].y = Mathf.Max((percentage - 65) * 2, 0);
		
		vertices[3].x = factor * maskPolygonScale;
		vertices[3].y = 0;
		
		vertices[4].x = Mathf.Min(percentage * 2, maskPolygonScale) * factor;
		vertices[4].y = -maskPolygonScale + Mathf.Min(percentage * 2, maskPolygonScale);
		
		vertices[5].x = 0;
		vertices[5].y = 0;

		return vertices;
	}
	
	float TranslatePercentInAlpha(float percent) {
		return percent/100;
	}

	public void UpdateNitro(float percentage) {
		if(percentage > 100) {
			percentage = 100;
		} else if(percentage < 0) {
			percentage = 0;
		}
		
		if(nitroMaskMesh) {
            nitroMaskMesh.mesh.Clear();
            nitroMaskMesh.mesh.vertices = GetVertices(percentage, true);
            nitroMaskMesh.mesh.triangles = new int[] { 0, 1, 2, 3, 4, 5 };
            nitroMaskMesh.mesh.RecalculateNormals();
		}

		// Compared after clamping, so any input of 100 or more plays the effect.
		if(percentage == 100 && nitroParticleSystem != null) {
			nitroParticleSystem.enableEmission = true;
			nitroParticleSystem.Play();
		} else {
            if (nitroParticleSystem != null)
			    nitroParticleSystem.enableEmission = false;
		}
		
	}
}
