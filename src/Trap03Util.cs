/*
 * Moves one pooled trap back and forth along the spline controller's path until it is recycled.
 */
using UnityEngine;

public class Trap03Util : MonoBehaviour {

	public SplineController controller;

	GameObject trap;
	float speed = 0.2f;

	public void Init(string _tag)
	{

		trap = ObjectPool.self.getObject(_tag);

		trap.SetActiveRecursively(true);

		controller.Setup();
		
	}
	
	// Update is called once per frame
	void Update () {
		if(trap == null)
			return;
		// At speed 0.2 each leg takes 5 s; at Time.time 7 the parameter is 1.4, which ping-pongs
		// to 0.6.
		trap.transform.position = controller.getPoint(Mathf.PingPong(Time.time * speed, 1));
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
