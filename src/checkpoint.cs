using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Checkpoint marker that is hidden at once when the saved marker matches this scene, else after
/// two seconds.
/// </summary>
public class checkpoint : MonoBehaviour
{
    public int chance = 100;

    Scene scn;

    int scnInt;

    public Sprite secretSprite;

    private void Awake()
    {
        int rand;
        // rand and chance are not used by the logic shown.
        rand = Random.Range(0, 100);


        scn = SceneManager.GetActiveScene();
        scnInt = scn.buildIndex;
        print(scnInt);

        // The key holds the saved scene's name, as clickNextScene and metaCont2D store it.
        if (PlayerPrefs.GetString("XXUOPMNAHZZ", "") != scn.name)
        {
            StartCoroutine(destroyCheckPoint());
            
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    IEnumerator destroyCheckPoint()
    {
        yield return new WaitForSeconds(2f);
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
