/*
 * Drop target that discards the item currently being dragged, if it is tagged "droped", and lowers
 * the placed-item count on the main camera's createfighter.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class delete:MonoBehaviour,IDropHandler{
	public void OnDrop(PointerEventData eventData)
	{
		if(dragdrop.itmesdrag.tag=="droped")
		{
			Destroy(dragdrop.itmesdrag);
			
			Camera.main.GetComponent<createfighter>().itmesdroped--;
		}
	}
}
