using UnityEngine;

/// <summary>
/// Swaps a material's main texture to blink; blinkTex needs index 0 open and 1 closed.
/// </summary>
public class Blink : MonoBehaviour
{
    SkinnedMeshRenderer sm;

    public Texture[] blinkTex;
    float blinkRateA;
    public float blinkRate; //average time between blinks

    bool isBlinked;
    public int blinkIndex;
    // Start is called before the first frame update
    void Awake()
    {
        // A zero rate would blink every frame, so it falls back to 4 seconds.
        if(blinkRate == 0f)
        {
            blinkRate = 4f;
        }

        sm = GetComponent<SkinnedMeshRenderer>();
        // Accessing materials makes instance copies, so the change touches only this renderer.
        sm.materials[blinkIndex].SetTexture("_MainTex", blinkTex[0]);
        isBlinked = false; //start off eyes opened!
        blinkRateA = blinkRate;
    }

    // Update is called once per frame
    void Update()
    {
        if (blinkRateA <= 0f)
        {
            //arrived at either an open or a completely closed position
            if (isBlinked == true)
            {
                Open();
            }
            else
            {
                Close();
            }
        }
        else //not yet arrived
        {
            blinkRateA -= Time.deltaTime;
        }
    }

    void Open()
    {
        blinkRateA = blinkRate;
        sm.materials[blinkIndex].SetTexture("_MainTex", blinkTex[0]);
        isBlinked = false;
    }
    void Close()
    {
        //Hardcode to allow us to see it close:
        blinkRateA = 0.1f;
        sm.materials[blinkIndex].SetTexture("_MainTex", blinkTex[1]);
        isBlinked = true;
    }
}
