using UnityEngine;
using UnityEngine.EventSystems;

public class Drop : MonoBehaviour, IDropHandler
{
    // this script will be attached to the drop zone where the player drags the puzzle parts
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnDrop(PointerEventData eventData)
    {
        Debug.Log("On Drop");

        // pointerDrag is null when nothing was being dragged, as with a plain click released over
        // the zone.
        if(eventData.pointerDrag != null)
        {
            RectTransform draggableRect =  eventData.pointerDrag.GetComponent<RectTransform>();
            RectTransform dropRect = GetComponent<RectTransform>();

            Debug.Log("Piece Width " + draggableRect.rect.width);
            Debug.Log("Shade Width " + dropRect.rect.width);

            //here we check if the drop item is with the same size as the shape part 
            if(draggableRect.sizeDelta == GetComponent<RectTransform>().sizeDelta)
            {
                //if so it will place that object exactly where the shadow is
                CanvasGroup canvasGroup = eventData.pointerDrag.GetComponent<CanvasGroup>();

                // Copying anchoredPosition lines the piece up with its shadow only when both share
                // the same parent and anchors.
                draggableRect.anchoredPosition = GetComponent<RectTransform>().anchoredPosition; 
                //set the opacity to full
                canvasGroup.alpha = 1f;
                //it will stop the drag method on that particular object.
                eventData.dragging = false;
                // Both lookups scan the scene on every matching drop and expect exactly one
                // AudioManager and one PuzzleManager.
                FindObjectOfType<AudioManager>().PlayDropPieceSound();
                FindObjectOfType<PuzzleManager>().UpdatePiecesCount();
            }
        }
    }
}
