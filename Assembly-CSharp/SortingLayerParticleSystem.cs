/*
 * At Start, puts this object's particle renderer on the layer named in sortingLayer.
 */
using UnityEngine;

public class SortingLayerParticleSystem : MonoBehaviour {

	public string sortingLayer = "Foreground";
	
	void Start () {
		particleSystem.renderer.sortingLayerName = sortingLayer;
	}
}
