using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// HP drains by damage on each frame the button is held and refills over time; reaching zero shows
/// an advice strip.
/// </summary>
public class G2Controller : MonoBehaviour {
    public string[] adviceStrips;
    bool isDead;
    public Transform UIStrip;
    public Text stripText;
    Animator stripAnim;
    public Transform fistModel;
    Animator fistAnims;
    AudioSource audio;
    public AudioClip[] UISounds;
    int random;
    float HP;
    public float damage;
    public float maxHP;
    public float timeMultiplier;
    // Use this for initialization
    void Start () {
        fistAnims = fistModel.GetComponent<Animator>();
        stripAnim = UIStrip.GetComponent<Animator>();
        audio = GetComponent<AudioSource>();
        startUp();
    }
    // Update is called once per frame
    void Update () {
        // Only this line sets isDead, once HP reaches zero or below; the knockout sound plays once.
        if(HP <= 0 && isDead == false){
            isDead = true;
            PlayClipA();
        }
        stripAnim.SetBool("Enable",isDead);
        if (Input.GetButton("LMB") && isDead == false){
            fistAnims.SetTrigger("Attack");
            HP = HP-damage;
        }
        // Regen runs while HP <= maxHP, so HP can end slightly above maxHP: at HP 9.99, maxHP 10
        // and gain 0.02 it ends at 10.01.
        if (isDead == false && HP <= maxHP)
        {
            HP = HP + Time.deltaTime*timeMultiplier;        
        }
        if(isDead == true){
            UIStrip.gameObject.SetActive(true);
            // A new click restarts; the held button that knocked out does not.
            if(Input.GetButtonDown("LMB")){
                startUp();
            }
        }
    }
    private void FixedUpdate()
    {
        
    }
    /// <summary>
    /// Integer Random.Range excludes the upper bound, so the index stays inside adviceStrips; an
    /// empty array throws here.
    /// </summary>
    void startUp()
    {
        isDead = false;
        HP = maxHP;
        random = Random.Range(0,adviceStrips.Length);
        stripText.text = adviceStrips[random];
    }
    void PlayClipA(){
        audio.clip = UISounds[0];
        audio.Play();
    }
}
