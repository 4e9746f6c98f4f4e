/*
 * Picks which of the three hexes the player should reach next and marks it as waiting. The first
 * target is left or right, and each later one is chosen when a hex calls choseNewHex after being
 * reached.
 */
using UnityEngine;
using System;

public class HexActivator : MonoBehaviour
{

    public HexScript LeftHex;
    public HexScript MidleHex;
    public HexScript RightHex;

    /// <summary>
    /// Only an idle hex can become the target. Any other draw makes a fresh random pick, so this
    /// repeats until an idle hex comes up.
    /// </summary>
    public void activateHex(HexScript Hex)
    {
        if (Hex.isIdle())
        {
            Hex.startWaiting();
        }
        else
        {
            choseNewHex();
        }
    }

    public void choseNewHex()
    {
        switch (UnityEngine.Random.Range(0, 3))
        {
            case 0: activateHex(LeftHex); break;
            case 1: activateHex(MidleHex); break;
            case 2: activateHex(RightHex); break;
            default: choseNewHex(); break;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        LeftHex = GameObject.Find("Left Hex").GetComponent(typeof(HexScript)) as HexScript;

        MidleHex = GameObject.Find("Midle Hex").GetComponent(typeof(HexScript)) as HexScript;

        RightHex = GameObject.Find("Right Hex").GetComponent(typeof(HexScript)) as HexScript;



        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            activateHex(LeftHex);
        }
        else
        {
            activateHex(RightHex);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
