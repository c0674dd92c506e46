/*
 * Stops and clears every child particle system when enabled, then restarts them all one frame
 * later through the WaitFrame coroutine.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour {

	private ParticleSystem[] systems;

	void OnEnable () {
		
		systems = GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem system in systems) {
			system.Stop(true);
			system.Clear(true);
		}
		
		StartCoroutine("WaitFrame");
	}
	
	IEnumerator WaitFrame () {
		yield return null;
		foreach(ParticleSystem system in systems) {
			system.Play(true);
		}
	}
}
