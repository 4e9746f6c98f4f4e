/*
 * Moves the player one 2-unit step left or right on A or D while the timer runs, releasing the hex
 * it leaves and landing on the one it reaches. Each step shows the triangle on the side opposite
 * the move, and Update hides both again shortly after.
 */
using System;
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public HexScript[] Hexs = new HexScript[3];

    public GameObject leftTriangleObject, rightTriangleObject;

    public SpriteRenderer leftTriangleSprite, rightTriangleSprite;


    public DateTime startTime;


    public GameObject Timer;
    public TimerScript timer;


    /// <summary>
    /// A hex counts as under the player only when its x equals the player's x exactly. Passing true
    /// scores a waiting hex through playerOnTop, and passing false returns it to idle.
    /// </summary>
    public void changeHexState(bool activateHex)
    {
        foreach (HexScript hex in Hexs)
        {
            if (hex.transform.position.x == transform.position.x)
            {
                if(activateHex)
                    hex.playerOnTop();
                else
                    hex.diactivate();
            }
        }
    }

    public void goLeft()
    {
        changeHexState(false);
        transform.Translate(Vector3.right * -2.0f);
        leftTriangleSprite.enabled = false;
        rightTriangleSprite.enabled = true;
        changeHexState(true);

    }
    public void goRight()
    {
        changeHexState(false);
        transform.Translate(Vector3.right * 2.0f);
        leftTriangleSprite.enabled = true;
        rightTriangleSprite.enabled = false;
        changeHexState(true);
    }


    void Start()
    {
        startTime = DateTime.UtcNow;

        leftTriangleObject = GameObject.FindGameObjectWithTag("LT");
        rightTriangleObject = GameObject.FindGameObjectWithTag("RT");
        leftTriangleSprite = leftTriangleObject.GetComponent<SpriteRenderer>();
        rightTriangleSprite = rightTriangleObject.GetComponent<SpriteRenderer>();
        leftTriangleSprite.enabled = false;
        rightTriangleSprite.enabled = false;


        GameObject[] hexObjects = GameObject.FindGameObjectsWithTag("Hex");

        foreach (GameObject hex in hexObjects)
        {
            Hexs[Array.IndexOf(hexObjects, hex)] = hex.GetComponent(typeof(HexScript)) as HexScript;
        }

        timer = Timer.GetComponent(typeof(TimerScript)) as TimerScript;


    }
    void Update()
    {
        DateTime currentTime = DateTime.UtcNow;
        TimeSpan timePassed = currentTime - startTime;


        // The x checks allow a left step only from x > -1 and a right step only from x < 1; from x
        // = 0, one step left reaches -2 and blocks further left moves.
        if (Input.GetKeyDown(KeyCode.A) && transform.position.x > -1.0f && timer.isInTime())
        {
            goLeft();
        }
        else if (Input.GetKeyDown(KeyCode.D) && transform.position.x < 1.0f && timer.isInTime())
        {
            goRight();
        }
        else
        {

            // Only the millisecond component is compared, so the triangles are hidden once it
            // reaches 125 and the clock restarts.
            if (timePassed.Milliseconds >= 125)
            {
                leftTriangleSprite.enabled = false;
                rightTriangleSprite.enabled = false;
                startTime = DateTime.UtcNow;
            }
        }
    }
}
