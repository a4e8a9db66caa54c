using UnityEngine;

public class LevelFader : MonoBehaviour
{
    private Animator _anim;
    // Start is called before the first frame update
    void Start()
    {
        _anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void StartFading()
    {
        // The Animator controller must define a trigger parameter named StartFade.
        _anim.SetTrigger("StartFade");
    }
}
