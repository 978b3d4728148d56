/*
 * Holds a popup object, its sprites and two index counters, and defines no methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class intruderPopup : MonoBehaviour
{

    public GameObject popUp;
    public Sprite[] popUpSprites;

    int index;
    int maxIndex;
}
