/*
 * Tracks a pickup objective in two phases. startCollectObjective sets a target count and shows the
 * counter, and each collectAction adds one until the target opens the door. After that, the count
 * keeps rising toward collectMax as stock for deposits, shown in a second text. Pickups and
 * trigger_deposit reach the single static instance assigned in Awake, and trigger_deposit
 * subtracts from collect directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class collectController : MonoBehaviour
{
    public bool isDepositObj;
    public static collectController instance;
    public int collectMax;
    public int collect;
    public GameObject collectUI;
    public GameObject doorObj;
    public GameObject amountUI;
    public Animator uiAnim;
    public Animator doorAnim;

    AudioSource aud;
    public AudioClip collectSound;
    public AudioClip aud2;
    public Text maxAmtTXT;
    public Text amt;
    public Text amtObj;

    [Header("Does the door preventing progress animate?")]
    public bool doorAnimates;

    void Awake()
    {
        instance = this;
        aud = GetComponent<AudioSource>();
        aud.clip = collectSound;
    }
    void Start()
    {
        uiAnim = collectUI.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
    }
    public void startCollectObjective(int maxAmt)
    {
        collectMax = maxAmt;
        maxAmtTXT.text = maxAmt.ToString();
        collect = 0;
        amountUI.SetActive(false);
        collectUI.SetActive(true);
        isDepositObj = false;
    }
    public void collectAction()
    {
        aud.Play();
        // While a side activity runs, a pickup only plays the sound and leaves the count
        // unchanged.
        if (sideActivityCont.instance != null) { return; }
        // In the deposit phase the count is capped at collectMax. For example, with a max of 5 and
        // collect at 5, further pickups are ignored until a deposit lowers it.
        if (collect >= collectMax && isDepositObj)
        {
            return;
        }
        collect++;
        // Reaching the target in the gather phase, for example the 5th pickup of 5, ends the
        // objective. That switches to the deposit phase, so the line below then writes to amt
        // instead of amtObj.
        if (collect >= collectMax && !isDepositObj)
        {
            endCollectObjective();


        }
        if (isDepositObj) { amt.text = collect.ToString(); } else { amtObj.text = collect.ToString(); }
    }
    public void endCollectObjective()
    {
        soundManager.instance.playCustomSound(aud2);
        amtObj.text = collectMax.ToString();
       if (doorAnimates)
        {
            doorAnim.SetTrigger("e");
        }
        else
        {
            doorObj.SetActive(false);
        }
        isDepositObj = true;

    }
}
