/*
 * Exposes two public menu callbacks whose bodies currently perform no action.
 */
using UnityEngine;

public class MetaMenu : MonoBehaviour
{
    public void playMenuSound()
    {

    }
    public void playAnim()
    {

    }
}
