using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Checkpoint marker that is hidden at once when the saved marker matches this scene's build index,
/// else after two seconds.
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

        // The key is read as an int here, while clickNextScene stores a string under it.
        if (PlayerPrefs.GetInt("XXUOPMNAHZZ",0) != scnInt)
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
