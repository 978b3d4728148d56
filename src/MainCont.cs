using UnityEngine;

public class MainCont : MonoBehaviour {
    float speed;
    public float MaxSpeed;
    float v;
    public Transform bcHolder;
    BaseCont bc;
	// Use this for initialization
	void Start () {
        // Speed starts at zero, so the object stays put until mission one is finished.
        speed = 0;
        bc = bcHolder.GetComponent<BaseCont>();
	}
	
	// Update is called once per frame
	void Update () {
	if (bc.sm1fin == true){
            speed = MaxSpeed;
        }
	}
    void FixedUpdate(){
        v = Input.GetAxis("Vertical");
        // No deltaTime here, so MaxSpeed is distance per physics step rather than per second.
        transform.Translate(Vector3.up*v*speed);
    }
}
