using UnityEngine;

/// <summary>
/// Starts the Steam client for the whole session and pumps its callbacks every frame.
/// </summary>
public class steamworksMain : MonoBehaviour
{
    // Steam app id of the game
    private const uint steamAppId = 0;

    void Awake()
    {
        // Kept across scene loads so Init runs once and callbacks keep running.
        DontDestroyOnLoad(this.gameObject);
        // If Init throws, the game keeps running without Steam.
        try
        {
            Steamworks.SteamClient.Init(steamAppId, true);
        }
        catch (System.Exception)
        {
            // Something went wrong! Steam is closed?
        }
    }

    // Update is called once per frame
    void Update()
    {
        Steamworks.SteamClient.RunCallbacks();
    }
}
