using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PuzzleManager : MonoBehaviour
{
    [SerializeField] private GameObject[] animalsTextObject;
    [SerializeField] private GameObject[] animalsContainer;
    [SerializeField] private GameObject successPanel;
    [SerializeField] private GameObject failurePanel;
    [SerializeField] private GameObject fireFlies;

    private int _piecesCount; //to keep track of puzzle progression
    private bool isFinished;// is the game is done
    private TimerCounter _counter;
    // Start is called before the first frame update
    void Start()
    {
        _counter = FindObjectOfType<TimerCounter>();
        // Each level gets 90 seconds; TimerCounter starts at 0 until this call.
        _counter.LevelTime(90f);
    }

    // Update is called once per frame
    void Update()
    {
        // The switch is checked every frame, so a case keeps firing for as long as the count stays
        // on its value.
        PuzzleGameProgress();
    }

    /// <summary>
    /// Drop calls this once for each piece that snaps into place.
    /// </summary>
    public void UpdatePiecesCount() => _piecesCount ++;// every time a peace drop, increment pieces count
    private void PuzzleGameProgress()
    {
        switch(_piecesCount)
        {
            // Five pieces finish the first animal and ten finish the second; counts in between do
            // nothing.
            case 5:
                // if 5 pieces drop set the first animal text and the second animal image
                animalsTextObject[0].SetActive(true);
                StartCoroutine(SetNextAnimal(currentAnimal: 0, nextAnimal: 1));
                break;

            case 10:
                // if 10 pieces dropped set the the second animal text
                animalsTextObject[1].SetActive(true);
                //check if the last piece has been dropped
                isFinished = true; 
                // nextAnimal repeats 1 because isFinished is already true, so only the success
                // branch runs.
                StartCoroutine(SetNextAnimal(currentAnimal: 1, nextAnimal: 1));
                break;
        }
    }
    
    /// <summary>
    /// With isFinished set this shows the result at once without yielding; otherwise it swaps
    /// animals over two seconds.
    /// </summary>
    IEnumerator SetNextAnimal(int currentAnimal, int nextAnimal)
    {
        if(isFinished) // the check when the last part of puzzle image is drop 
        {
            _counter.StopTimer();
            successPanel.SetActive(true); //show the success panel to the player 
            fireFlies.SetActive(true);
        }
        
        else { //speacial effect to replace animals
   
            //wait for 1 sencond 
            yield return new WaitForSeconds(1f);
            //then hide current animal 
            animalsContainer[currentAnimal].SetActive(false);
            //wait for another 1 second
            yield return new WaitForSeconds(1f);
            //then make the next animal visible
            animalsContainer[nextAnimal].SetActive(true);
        }
    }
    public void ShowFailurePanel() => failurePanel.SetActive(true); 
}
