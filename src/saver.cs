/*
 * Manages three save slots stored in PlayerPrefs, with scene, time and type keys for each slot
 * built in Awake. Menu scenes apply the saved quality level, while game scenes write the current
 * slot's scene type and build index. SetSlot chooses a slot and loads its saved scene or
 * defaultScene, and EraseSlot removes the scene key. The key arrays and defaultScene are static,
 * so a saver must have run Awake before the static methods are called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class saver : MonoBehaviour
{
    static string[] slots;

    static string[] slotTime;
    static string[] slotType;

    static public int saveSlot;

    static public int sensitivity;

    public bool saveableScene;
    static public string defaultScene;
    int scene;
    public enum s { story, roam, action };
    public s sceneType;

    public AudioMixer mixer;

    public bool game;


    private void Awake()
    {
        slots = new string[3];
        slots[0] = "slot1_scene";
        slots[1] = "slot2_scene";
        slots[2] = "slot3_scene";
        slotTime = new string[3];
        slotTime[0] = "slot1_time";
        slotTime[1] = "slot2_time";
        slotTime[2] = "slot3_time";
        slotType = new string[3];
        slotType[0] = "slot1_type";
        slotType[1] = "slot2_type";
        slotType[2] = "slot3_type";
        defaultScene = "e1p";
    }
    void Start()
    {
        scene = SceneManager.GetActiveScene().buildIndex;
        if (!game)
        {
            loadSettings();
        }
        if (game)
        {
            setPrefs();
            loadPrefs();
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// num must be 0 to 2. It is kept in the static saveSlot, so setPrefs in the loaded scene
    /// writes to the same slot.
    /// </summary>
    static public void SetSlot(int num)
    {
        saveSlot = num;
        if (PlayerPrefs.HasKey(slots[num]))
        {
            // The default of 0 never applies here, because the key was just confirmed to exist.
            SceneManager.LoadSceneAsync(PlayerPrefs.GetInt(slots[num], 0));
        }
        else if (!PlayerPrefs.HasKey(slots[num]))
        {
            SceneManager.LoadSceneAsync(defaultScene);
        }
    }
    static public void EraseSlot(int num)
    {
        // Only the scene key is removed, so the slot then loads defaultScene, while its type key
        // stays.
        if (PlayerPrefs.HasKey(slots[num]))
        {
            PlayerPrefs.DeleteKey(slots[num]);
        }
    }
    public void setPrefs()
    {
        switch (sceneType)
        {
            case s.story:
                PlayerPrefs.SetInt(slotType[saveSlot], 0);
                break;
            case s.roam:
                PlayerPrefs.SetInt(slotType[saveSlot], 1);
                break;
            case s.action:
                PlayerPrefs.SetInt(slotType[saveSlot], 2);
                break;
        }
        // Writing the build index on each game-scene start means the slot resumes at the most
        // recently entered scene.
        PlayerPrefs.SetInt(slots[saveSlot], scene);
    }
    public void loadPrefs()
    {

    }
    public void loadSettings() {   
        // The fallback argument is evaluated even when the key exists, so menuButtons.mb must be
        // assigned when this runs.
        QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("quality", menuButtons.mb.qualityIndex));
    }
}
