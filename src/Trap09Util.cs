/*
 * Spawns one pooled trap at a random spawn transform and applies its rotation and the configured
 * localScale, which defaults to one. Recycle returns the trap to the pool.
 */
using UnityEngine;

public class Trap09Util : MonoBehaviour {

	public Transform[] positions;

	public Vector3 localScale = Vector3.one;

	GameObject trap;

	int len;


	// Use this for initialization
	void Awake () {
		len = positions.Length;
	}

	public void Init(string _tag)
	{
		int rnd = Random.Range(0, len);

		trap = ObjectPool.self.getObject(_tag);

		trap.transform.position = positions[rnd].position;
		trap.transform.rotation = positions[rnd].rotation;
		trap.transform.localScale = localScale;

		trap.SetActiveRecursively(true);
		
	}
	
	public void Recycle()
	{
		if(trap != null)
		{
			ObjectPool.self.addObject(trap);
			trap = null;
		}
	}
}
