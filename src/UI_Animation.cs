/*
 * Menu selector. LMB moves SelectedItem up and RMB moves it down, wrapping within 1 to LastRow.
 * The value is passed as the Menu integer to the first child's Animator.
 */
using UnityEngine;

public class UI_Animation : MonoBehaviour {
    public int SelectedItem;
    public int LastRow;
    Transform ui;
    Animator animate;
    [SerializeField]
    float h;
    [SerializeField]
    float v;
    // Use this for initialization
    void Start () {
        ui = this.transform.GetChild(0);
        animate = ui.GetComponent<Animator>();  
	}
	
	// Update is called once per frame
	void Update () {
        h = Input.GetAxis("Horizontal");
        v = Input.GetAxis("Vertical");
        if (Input.GetButtonDown("LMB"))
        {
            SelectedItem = SelectedItem + 1;
        }
        if (Input.GetButtonDown("RMB"))
        {
            SelectedItem = SelectedItem - 1;
        }
        // Wrap-around example with LastRow 4: RMB below 1 jumps to 4, and LMB at item 4 gives 5,
        // which this step turns into 1.
        if (Input.GetButtonDown("RMB") && SelectedItem < 1)
        {
            SelectedItem = LastRow;
        }
        else if(SelectedItem > LastRow)
        {
            SelectedItem = 1;
        }
        animate.SetInteger("Menu", SelectedItem);
    }
}
