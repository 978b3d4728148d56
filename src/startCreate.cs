/*
 * At Start, instantiates template at this object's position and rotation and passes NUMBER to its
 * startCreateSCRIPT, which prints it; the template must carry that component.
 */
using UnityEngine;

public class startCreate : MonoBehaviour
{
    public GameObject template;

    public int NUMBER;

    private void Start()
    {
        Instantiate(template, this.transform.position, this.transform.rotation).GetComponent<startCreateSCRIPT>().PRINTTRUE(NUMBER);
    }

    private void Update()
    {

    }
}
