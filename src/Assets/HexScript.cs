/*
 * Tracks one hex's state and shows it as a colour: red when idle, yellow when waiting to be
 * reached, and green while the player stands on it. The activator moves an idle hex to waiting.
 * playerOnTop then makes a waiting hex active, adds a point and asks the activator for the next
 * target. Leaving the hex sets it back to idle. Start finds the activator and score counter by
 * object name.
 */
using UnityEngine;

public class HexScript : MonoBehaviour
{
    public ScoreConter scoreConter;

    public HexActivator hexActivator;

    public enum state
    {
        active, 
        waiting,
        idle
    }

    public state objectState = state.idle;
    


    public SpriteRenderer sprit;

    public Color red, yellow, green, color;

    public state getState() { return objectState; }
    public bool isActive() {
        if (getState() == state.active)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool isWaiting()
    {
        if (getState() == state.waiting)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public bool isIdle()
    {
        if (getState() == state.idle)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// The colours come from the public fields, so they must be set before the first updateSprite
    /// call in Start.
    /// </summary>
    public void updateSprite()
    {
        switch (objectState)
        {
            case state.active: color = green; break;
            case state.waiting: color = yellow; break;
            case state.idle: color = red; break;
        }
        sprit.color = color;
    }

    public void activate()
    {
        objectState = state.active;

        updateSprite();
    }
    public void diactivate()
    {
        objectState = state.idle;
        updateSprite();
    }
    public void startWaiting()
    {
        objectState = state.waiting;
        updateSprite();
    }
    public void stopWaiting()
    {
        objectState = state.idle;
        updateSprite();
    }

    public void playerOnTop()
    {
        // Activating before choosing the next target takes this hex out of the idle pool, so it
        // cannot be picked again while the player is on it.
        if (this.isWaiting())
        {
            this.activate();
            scoreConter.addScore();
            hexActivator.choseNewHex();
        }
    }
    
    // Start is called before the first frame update
    void Start()
    {
        updateSprite();

        hexActivator = GameObject.Find("Hex Activator").GetComponent(typeof(HexActivator)) as HexActivator;

        scoreConter = GameObject.Find("Score Conter").GetComponent(typeof(ScoreConter)) as ScoreConter;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
