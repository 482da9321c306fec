/*
 * Each time the object is enabled, a coroutine activates every object in winParticlesList one at a
 * time, in random order, 0.1 seconds apart. Disabling the object deactivates all of them, so the
 * reveal starts from nothing when it replays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WinParticles : MonoBehaviour {

	public List<GameObject> winParticlesList;

	/// <summary>
	/// Only OnEnable starts the reveal, so it replays each time the object is enabled.
	/// </summary>
	void Awake()
	{
		
	}

	void OnEnable()
	{
		StartCoroutine (StartParticles ());
	}

	void OnDisable()
	{
		foreach(var particle in winParticlesList)
		{
			particle.SetActive(false);
		}
	}

	/// <summary>
	/// Returns a point centred on the origin, within plus or minus half the screen width and
	/// height, with z at 0.
	/// </summary>
	Vector3 GetRandomPosition()
	{
		float _x = UnityEngine.Random.Range (-Screen.width / 2f, Screen.width / 2f);
		float _y = UnityEngine.Random.Range (-Screen.height / 2f, Screen.height / 2f);

		Vector3 _randomPosition = new Vector3 (_x, _y, 0f);

		return _randomPosition;
	}

	IEnumerator StartParticles()
	{
		// Works on a copy, so removing picked entries leaves the serialized list intact.
		List<GameObject> _particles = new List<GameObject>();
		_particles.AddRange(winParticlesList);
		while (_particles.Count > 0) {

			if (_particles.Count == 1) {

				_particles [0].SetActive (true);
				_particles.RemoveAt (0);
			} else {

				// The integer Random.Range excludes its maximum, so the index is always within the
				// list.
				int _rIndex = UnityEngine.Random.Range (0, _particles.Count);
				_particles [_rIndex].SetActive (true);
				_particles.RemoveAt (_rIndex);
			}

			yield return new WaitForSeconds (0.1f);
		}
	}
}
