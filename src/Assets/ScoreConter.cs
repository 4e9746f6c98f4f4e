using UnityEngine;
using TMPro;

/// <summary>
/// Holds the count; the display catches up on the next frame.
/// </summary>
public class ScoreConter : MonoBehaviour
{
    public int Score;

    public TMP_Text UIDisplay;

    public void addScore()
    {
        Score += 1;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        UIDisplay.text = Score.ToString();
    }
}
