/*
 * On player entry, calls igeh's stopTimer with true, then destroys this object when destroysSelf
 * is set.
 */
using UnityEngine;

public class trigger_winEvent : MonoBehaviour
{
    public bool destroysSelf;

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            igeh.instance.stopTimer(true);
            if(destroysSelf)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
