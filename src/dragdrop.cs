using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Dragged UI item that snaps back to its start position when released, unless a drop slot has
/// reparented it; a slot may copy it instead.
/// </summary>
public class dragdrop :MonoBehaviour ,IBeginDragHandler,IDragHandler,IEndDragHandler {



	public static GameObject itmesdrag;
	private Vector3 starposition;
	private Transform starparent;



	public void OnBeginDrag(PointerEventData eventData) {

		itmesdrag = gameObject;
		starposition= transform.position;
		starparent= transform.parent;
		
		// Stops the dragged item from catching raycasts, so the slot under the pointer receives
		// OnDrop.
		GetComponent<CanvasGroup>().blocksRaycasts = false ;

	
	}
	public void OnDrag (PointerEventData eventData) {

		transform.position = Input.mousePosition ;

	
	}
	public void OnEndDrag(PointerEventData eventData) {
		
		GetComponent<CanvasGroup>().blocksRaycasts = true ;

		itmesdrag=gameObject;
		if(transform.parent==starparent)
		transform.position=starposition;
	

			

	}




}
