/*
 * Moves the object with the arrow keys and tilts it with W and S, checked every frame.
 */
using UnityEngine;

public class camerScript : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	    // Each arrow key held shifts world position by 10 units per frame: up and down along z,
	    // left and right along x.
	    if( Input.GetKey( KeyCode.UpArrow ) ){
			Vector3 pos = transform.position;
			pos += new Vector3 ( 0f , 0f , 10f);
			transform.position = pos;
		}
		if( Input.GetKey( KeyCode.DownArrow ) ){
			Vector3 pos = transform.position;
			pos += new Vector3 ( 0f , 0f , -10f);
			transform.position = pos;
		}
		if( Input.GetKey( KeyCode.LeftArrow ) ){
			Vector3 pos = transform.position;
			pos += new Vector3 ( -10f , 0f , 0f);
			transform.position = pos;
		}
		if( Input.GetKey( KeyCode.RightArrow ) ){
			Vector3 pos = transform.position;
			pos += new Vector3 ( 10f , 0f , 0f);
			transform.position = pos;
		}
		// W and S rotate one degree per frame about the local x axis, in opposite directions.
		if( Input.GetKey ( KeyCode.W ) ) {
			transform.Rotate(Vector3.left, Space.Self);
		}
		if (Input.GetKey(KeyCode.S)){
			transform.Rotate(Vector3.right, Space.Self);
		}

	}
}
