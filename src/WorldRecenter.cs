/*
 * Shifts the world so this object stays near the origin: once its horizontal distance from the
 * origin passes threshold, every root Transform and every legacy particle moves by that offset,
 * and terrain is optionally refreshed.
 */
using UnityEngine;

public class WorldRecenter : MonoBehaviour {
	private Object[] objects;
	[HideInInspector]
	public float worldRecenterTime;
	
	[Tooltip("Re-center objects if player moves further than this distance from scene origin (prevents floating point imprecision and model jitter in large scenes, but currently incompatible with navmesh and static objects).")]
	public float threshold = 700.0f;
	[Tooltip("Refresh terrain to update tree colliders (can cause momentary hiccup on large terrains).")]
	public bool refreshTerrain = true;
	
	void LateUpdate () {
		Vector3 cameraPos = gameObject.transform.position;
		// Height is ignored, so only horizontal drift counts and vertical positions are kept; e.g.
		// (600, 50, 500) gives a magnitude of about 781, which is past the default 700.
		cameraPos.y = 0.0f;
		
		// if tracking object moves out of threshold, re-center all GameObjects and ParticleEmitters
		if (cameraPos.magnitude > threshold) {
			worldRecenterTime = Time.time;
			
			if (worldRecenterTime + 0.2f*Time.timeScale > Time.time) {
				objects = FindObjectsOfType (typeof(Transform));
				foreach (Object t in objects) {
					Transform trans = (Transform)t;
					// Only roots are moved, since children follow their parents and would
					// otherwise shift twice.
					if (trans.parent == null) {
						if (trans.gameObject.layer != 14) {
							trans.position -= cameraPos;
						}
					}
				}
				
				objects = FindObjectsOfType (typeof(ParticleEmitter));
				foreach (Object pEmitter in objects) {
					ParticleEmitter pe = (ParticleEmitter)pEmitter;
					// The particles property returns an array, so the edits only take effect once
					// it is assigned back.
					Particle[] particles = pe.particles;
					for (int j=0; j<particles.Length; j++)
						particles [j].position -= cameraPos;
					pe.particles = particles;
				}
				
				if (refreshTerrain && Terrain.activeTerrain) {
					TerrainData td = Terrain.activeTerrain.terrainData;
					// An empty block of heights is written back, which leaves the heights
					// unchanged but still goes through the terrain's update.
					float[,] xy = td.GetHeights (0, 0, 0, 0);
					td.SetHeights (0, 0, xy);
				}
			}
		}
	}
}
