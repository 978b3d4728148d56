/*
 * Starts an enemy wave the first time the player enters, activating every enemy and barrier and
 * playing a sting. Enemies report defeats through onEnemyDefeated on the static instance. When the
 * count taken from enemies.Length reaches zero, the barriers drop, the sting plays again and this
 * trigger destroys itself.
 */
using UnityEngine;

public class trig_enemyWave : MonoBehaviour
{
    private bool isStarted;
    public GameObject[] areaBarrier;
    public GameObject[] enemies;

    private int enemyCount;

    public static trig_enemyWave instance;

    void Awake()
    {
        instance = this;
        // Each defeat must be reported exactly once, since an extra call ends the wave early.
        enemyCount = enemies.Length;
    }
    
    private void startWaveEvent()
    {
        foreach (GameObject e in enemies)
        {
            e.SetActive(true);
        }

        foreach (GameObject a in areaBarrier)
        {
            a.SetActive(true);
        }
        
        soundManager.instance.playWaveSting();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            if (isStarted) { return; }
            startWaveEvent();
            isStarted = true;
        }
    }

    public void onEnemyDefeated()
    {
        enemyCount--;

        if (enemyCount <= 0)
        {
            finishWave();
        }
    }

    private void finishWave()
    {
        foreach (GameObject a in areaBarrier)
        {
            a.SetActive(false);
        }
        soundManager.instance.playWaveSting();
        Destroy(gameObject);
    }
}
