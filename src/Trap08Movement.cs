/*
 * Moves two stones in step between their start and end transforms. Each leg takes half a second,
 * because PingPong runs on twice the game time.
 */
using UnityEngine;

public class Trap08Movement : MonoBehaviour {

	public Transform lStone;
	public Transform rStone;

	public Transform lStart;
	public Transform lEnd;

	public Transform rStart;
	public Transform rEnd;

	public float moveTime;

	// Update is called once per frame
	void Update () {
		moveTime = Mathf.PingPong(Time.time * 2f, 1f);
		lStone.position = Vector3.Lerp(lStart.position, lEnd.position, moveTime);
		rStone.position = Vector3.Lerp(rStart.position, rEnd.position, moveTime);
	}
}
