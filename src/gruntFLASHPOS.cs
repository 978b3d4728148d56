using UnityEngine;

/// <summary>
/// Points the child arrow at a position, then destroys itself after destTime.
/// </summary>
public class gruntFLASHPOS : MonoBehaviour
{
    public Vector3 pointer;
    public Transform arrowEffect;

    public float x,y,z, destTime;

    private bool isShrinking;
    // Start is called before the first frame update
    void Start()
    {
        arrowEffect = transform.GetChild(0);
    }

    // Update is called once per frame
    void Update()
    {
        arrowEffect.LookAt(pointer);
    }

    public void setNewGruntPOS(Vector3 retPOS)
    {
        pointer = retPOS;
        // Each call schedules another destroy. The first timer decides when it goes.
        Destroy(gameObject, destTime);
        isShrinking = true;
    }
    
}
