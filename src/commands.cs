/*
 * Provides console controls: openConsole shows or hides the console object, and map starts loading
 * the named scene asynchronously and hides the console. Awake publishes the latest instance
 * through a static property.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Facepunch.Steamworks;
using UnityEngine.UI;

public class commands : MonoBehaviour
{
    public static commands instance { get; private set; }
    public GameObject console;
    public Transform ift;
    public Transform mpt;
    public InputField IF;
    public Text mapText;
    
    void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    public void Update()
    {

    }

    public void openConsole(bool key)
    {
        if (key == true)
        {
            console.SetActive(true);
        }
        else
        {
            console.SetActive(false);
        }
    }

    public void map(string nuMap)
    {
        // The load is not awaited, so the console is hidden in the same call.
        SceneManager.LoadSceneAsync(nuMap);
        openConsole(false);
    }
}
