/*
 * Tracks cleared enemies as a percentage. When that reaches quotaLine, it either reveals the end
 * area and notice (quotaType 0) or starts the next event on evs (quotaType 1). In calbevia mode
 * the count starts at 3 and counts down, with a fixed percentage and one teleport object enabled
 * for each stage.
 */
using UnityEngine;
using UnityEngine.UI;
using Facepunch.Steamworks;

public class quotaHandler : MonoBehaviour
{
    public static quotaHandler instance;
    public Text currQuotaPercentage;
    public int quotaLine;
    public int currQuota;
    public int maxEnemies;
    public int maxQuota = 100;
    public int enemiesCleared;
    public int quotaType;
    public EventStarter evs;
    public GameObject endArea;
    public GameObject endUINotice;

    public GameObject[] calbeviaTeleports;

    public bool calbevia;
    
    void Start()
    {
        instance = this;
        if (calbevia)
        {
            maxEnemies = 3;
            modifyQuota(3);
        }
    }

    void Update()
    {
    }

    public void modifyQuota(int ap)
    {
        // Any negative argument removes exactly one, whatever its size: -3 still subtracts 1.
        if (ap < 0)
        {
            enemiesCleared--;
        }
        else
        {
            enemiesCleared += ap;
        }

        if (calbevia)
        {
            // Example: starting from 3, a call with -1 gives 2, showing 66 and enabling only the
            // second teleport; another gives 1, showing 33 and enabling only the third. Counts
            // outside 0 to 3 leave currQuota as it was.
            switch (enemiesCleared)
            {
                case 3:
                    break;
                
                case 2:
                    currQuota = 66;
                    currQuotaPercentage.text = currQuota.ToString();
                    calbeviaTeleports[0].SetActive(false);
                    calbeviaTeleports[2].SetActive(false);
                    calbeviaTeleports[1].SetActive(true);
                    break;
                
                case 1:
                    currQuota = 33;
                    currQuotaPercentage.text = currQuota.ToString();
                    calbeviaTeleports[0].SetActive(false);
                    calbeviaTeleports[2].SetActive(true);
                    calbeviaTeleports[1].SetActive(false);
                    break;
                
                case 0:
                    currQuota = 0;
                    currQuotaPercentage.text = currQuota.ToString();
                    break;
            }
        }
        else
        {
            // The cleared share in whole percent, e.g. 2 of 3 gives 66. With maxEnemies 0 it
            // throws.
            currQuota = enemiesCleared * 100 / maxEnemies;
            Debug.Log(currQuota.ToString());
        }

        // Checked on every call, so later calls trigger the end area or next event again while
        // currQuota stays at or above quotaLine.
        if (currQuota >= quotaLine)
        {
            switch (quotaType)
            {
                case 0:
                    endArea.SetActive(true);
                    endUINotice.SetActive(true);
                    break;
                
                case 1:
                    evs.StartNextEvent();
                    break;
            }
        }
    }
}
