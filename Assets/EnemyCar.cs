/*
 * Moves the object forward along its own axis at speed units per second.
 */
using UnityEngine;

public class EnemyCar : MonoBehaviour {
	public float speed = 0;

	// Use this for initialization
	void Start () {
	}
	
	
	void FixedUpdate () {
	transform.Translate(Vector3.forward * speed * Time.deltaTime);

}
}
