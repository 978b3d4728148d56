using UnityEngine;
using Steamworks;

/// <summary>
/// Starts the Steam client once and keeps it across scenes.
/// </summary>
public class gameInit : MonoBehaviour
{
    // placeholder, set to the game's Steam app id
    const uint steamAppId = 0;

    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        try
        {
            // Failure is ignored so the game still runs without Steam.
            SteamClient.Init(steamAppId, true);
        }
        catch (System.Exception)
        {

        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnDisable()
    {
        // Shuts down the Steam client when this object is disabled.
        SteamClient.Shutdown();
    }
}
