/*
 * Moves a collect effect in local space. It starts pointed up with a random sideways offset of up
 * to 320, then turns gradually toward goalPos while moving forward. Once it is within 30 units, it
 * destroys itself 0.5 s later.
 */
using UnityEngine;
public class MoveGetEffect : MonoBehaviour {
	public Vector3 goalPos;
	public float speed;
	bool isMoveOk = true;
	// Use this for initialization
	void Start () {
		transform.rotation = Quaternion.LookRotation(new Vector3(transform.localPosition.x + Random.Range(-320,320),transform.localPosition.y + 100f ,transform.localPosition.z) - transform.localPosition);
	}
	
	// Update is called once per frame
	void Update () {
		if(isMoveOk){
			if (Vector3.Distance(goalPos, transform.localPosition) > 30f ){
				Move();
			}else{
				Invoke("DestroyEffect",0.5f);
				// Clearing the flag stops Update from queuing another DestroyEffect on every later
				// frame.
				isMoveOk = false;
			}
		}
	}

	void Move(){
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.LookRotation (goalPos - (transform.localPosition)), 5.0f * Time.deltaTime);
		transform.Translate(Vector3.forward * speed * Time.smoothDeltaTime);
		// Translate can add z drift from the tilted rotation, so z is pinned to 0 after each step.
		transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,0f);
	}

	void DestroyEffect(){
		Destroy(gameObject);
	}
}
