using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has no members in the code shown.
/// </summary>
public class showMouse : MonoBehaviour
{
}
