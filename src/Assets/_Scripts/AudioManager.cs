using UnityEngine;

public class AudioManager : MonoBehaviour
{
    [SerializeField] private AudioClip _clickSound;
    [SerializeField] private AudioClip _dropPieceSound;    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PlayClickSound()
    {
        // Plays through a temporary source placed at the world origin, so any 3D spatial setting
        // is heard from there.
        AudioSource.PlayClipAtPoint(_clickSound, Vector3.zero);
    }

    public void PlayDropPieceSound()
    {
        AudioSource.PlayClipAtPoint(_dropPieceSound, Vector3.zero);
    }
}
