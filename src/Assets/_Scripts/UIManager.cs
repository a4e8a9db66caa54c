using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts down like TimerCounter but has no zero check, so it never stops itself or shows failure.
/// </summary>
public class UIManager : MonoBehaviour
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
        float minutes = Mathf.FloorToInt(counterTime / 60); 
        float seconds = Mathf.FloorToInt(counterTime % 60);

        counterText.text = minutes.ToString() + " : " + seconds.ToString();
       
        if(minutes <= 0)
        {
            counterText.color = Color.red;
        }
    }

    public void StopTimer()
    {
        isTimerRun = false;
    }

    /// <summary>
    /// Sets the remaining seconds; the countdown runs from the first frame, starting at 0 unless
    /// this is called first.
    /// </summary>
    public void getTimerCounter(float levelTimer)
    {
        counterTime = levelTimer;
    }
}
