using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the score, a target count and door references; Start and Update do nothing yet.
/// </summary>
public class G1GC : MonoBehaviour {
    public int score;
    public int maxInt;
    public Text scoreText;
    bool isComplete;
    public Transform doorObject;
    Animator doorAnim;
    // Use this for initialization
    void Start () {
    }
    // Update is called once per frame
    void Update () {
    }
}

/// <summary>
/// Empty behaviours, so attaching them has no runtime effect.
/// </summary>
public class G1LevelEnd : MonoBehaviour {
    // Use this for initialization
    void Start () {
    }
    // Update is called once per frame
    void Update () {
    }
}
public class G1Player : MonoBehaviour {
    // Use this for initialization
    void Start () {
    }
    // Update is called once per frame
    void Update () {
    }
}
