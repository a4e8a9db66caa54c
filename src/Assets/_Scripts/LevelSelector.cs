using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelector : MonoBehaviour
{
    public int lvlIndex;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetLvlName(int levelIndex)
    {
        lvlIndex = levelIndex;
    }
    public void LoadScene()
    {
        // Loads by build index, so the value given to SetLvlName must exist in the build settings.
        SceneManager.LoadScene(lvlIndex);
    }
}
