using UnityEngine;

/// <summary>
/// The player's cash and upgrade level, kept in PlayerPrefs ("cash", "outfit", "lvl") so they
/// carry across scenes and sessions.
/// </summary>
public static class vars
{
    public static float cash
    {
        get { return PlayerPrefs.GetFloat("cash", 0f); }
        set { PlayerPrefs.SetFloat("cash", value); }
    }

    public static int outfit
    {
        get { return PlayerPrefs.GetInt("outfit", 0); }
    }

    public static void addCash(float amt)
    {
        cash += amt;
    }

    /// <summary>
    /// Spends the 500 an upgrade costs and raises the level by one.
    /// </summary>
    public static void lvlUp()
    {
        cash -= 500;
        PlayerPrefs.SetInt("outfit", outfit + 1);
        PlayerPrefs.SetInt("lvl", outfit);
    }
}
