using UnityEngine;

using UnityEngine.UI;

public class TimerCounter : MonoBehaviour
{
    private bool isTimerRun = true; //time will be true by default
    private float counterTime;

    [SerializeField] private Text counterText;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(isTimerRun)
        {
            counterTime -= Time.deltaTime;
        }
        // Example: 75.4 seconds left shows 1 : 15; seconds are not zero-padded, so 65 shows 1 : 5.
        float minutes = Mathf.FloorToInt(counterTime / 60); 
        float seconds = Mathf.FloorToInt(counterTime % 60);

        counterText.text = minutes.ToString() + " : " + seconds.ToString();
       
        // Turns red for the last minute, once minutes floors to 0.
        if(minutes <= 0)
        {
            counterText.color = Color.red;
        }

        //if timer hits 0:00 then stop timer and display game over 
        if(minutes == 0 && seconds == 0)
        {
            // Both values floor to 0 once less than one second remains, so this fires while
            // counterTime is in [0, 1).
            isTimerRun = false;
            FindObjectOfType<PuzzleManager>().ShowFailurePanel();
        }
    }

    public void StopTimer()
    {
        isTimerRun = false;
    }

    public void LevelTime(float levelTime)
    {
        counterTime = levelTime;
    }
}
