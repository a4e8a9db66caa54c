using UnityEngine;
using UnityEngine.EventSystems;

public class Draggable : MonoBehaviour, IPointerDownHandler, IBeginDragHandler,
IEndDragHandler, IDragHandler
{
    // this script will be attached to puzzle pieces that can be dragged
    private CanvasGroup _canvasGroup;

    // Start is called before the first frame update
    void Start()
    {
        // Each piece needs a CanvasGroup on the same object, or the drag handlers below fail.
        _canvasGroup = GetComponent<CanvasGroup>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        Debug.Log("started Drag");
        _canvasGroup.alpha = 0.5f;
        // Turning raycasts off lets the pointer reach the drop zone underneath, so that zone's
        // OnDrop receives this piece.
        _canvasGroup.blocksRaycasts = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        Debug.Log("On Drag");
        // Puts the pivot at the pointer's screen position, which lines up only when canvas units
        // equal screen pixels.
        transform.position = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
         Debug.Log("OnEndDrag");
        _canvasGroup.alpha = 1f;
        _canvasGroup.blocksRaycasts = true;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log("Pointer Down");
    }
}
