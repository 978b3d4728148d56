/*
 * Pulls a pickup toward the player once something enters its trigger, turning its child model to
 * face the player, and removes it when the child's CollectiblePU reports contact with the player.
 * The outer object moves, while child 0 holds the Animator and the CollectiblePU, so the pull and
 * the final collection use two different triggers.
 */
using UnityEngine;

public class Collectible : MonoBehaviour
{
    #region ###### Orb Types ######
    #endregion
    [Header("Base Stuff")]
    #region ###### Base Mechanics ######
    bool isPickedUp;
    public float ItemSpeed;
    public float RotSpeed;
    public Transform player;
    Quaternion quatA;
    #endregion
    #region ###### Value Of Items ######
    [Header("Values that will have some use later")]
    public float itemValue;
    #endregion
    #region ###### Polish + ######
    [Header("Polish / Particles")]
    public GameObject Particle;
    #endregion
    private Transform collectibleModel;
    private Animator collectibleAnims;
    CollectiblePU cpu;
    void Awake()
    {
        // Child 0 must exist and carry a CollectiblePU, because cpu is read every frame while the
        // item is being pulled.
        collectibleModel = this.transform.GetChild(0);
        collectibleAnims = collectibleModel.GetComponent<Animator>();
        cpu = collectibleModel.GetComponent<CollectiblePU>();
    }

    // Update is called once per frame
    void Update()
    {
        quatA = Quaternion.LookRotation(player.position - this.collectibleModel.position);

        if (isPickedUp)
        {
            // The speed grows by 10 per second while pulled, so the item accelerates. For example,
            // a speed of 2 reaches 12 after one second.
            ItemSpeed += (Time.deltaTime) * 10;
            collectibleModel.localRotation = Quaternion.Slerp(this.collectibleModel.localRotation, quatA, RotSpeed * Time.deltaTime);
            this.transform.position = Vector3.MoveTowards(this.transform.position, player.position, ItemSpeed * Time.deltaTime);

            if (cpu.isCollected)
            {
                PickUp();
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        isPickedUp = true;
    }

    void PickUp()
    {
        // Destroy takes effect at the end of the frame, so collectibleModel is still valid for the
        // Instantiate below.
        Destroy(this.gameObject);
        Instantiate(Particle, collectibleModel.position, collectibleModel.rotation);
        CollectableGoal.Add();
    }
}
