/*
 * Drop slot for the object held in dragdrop.itmesdrag. A "droped" item moves in only when the slot
 * is empty and the slot is not tagged "herodraged"; a "herodraged" item always moves in. Any other
 * item is copied into the slot, and the copy is tagged after the slot's own tag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class droping : MonoBehaviour,IDropHandler   {

	public   GameObject itme {
		get{
				// Only the first child counts as the slot's item, and null means the slot is
				// empty.
				if(transform.childCount>0){
				   return transform.GetChild(0).gameObject ;
				}
				return null ;

		}
	}
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	public void OnDrop( PointerEventData eventData){

		


		if (dragdrop.itmesdrag.tag=="droped") {




			if(!itme&&tag!="herodraged"){

			dragdrop.itmesdrag.GetComponent<CanvasGroup>().blocksRaycasts = true ;
			dragdrop.itmesdrag.transform.parent = transform ;

		    }
		   
		} else if (dragdrop.itmesdrag.tag=="herodraged") {
			
			
			
			
		
			dragdrop.itmesdrag.GetComponent<CanvasGroup>().blocksRaycasts = true ;
			dragdrop.itmesdrag.transform.parent = transform ;

			
		} else {


			if (tag=="herodraged") {
				tagen="herodraged";
			} else {
				tagen="droped";
			}



			// An empty slot takes a copy while the createfighter counter is at most the saved
			// levelindex, and each such copy raises the counter.
			if(!itme&&Camera.main.GetComponent<createfighter>().itmesdroped<=PlayerPrefs.GetFloat("levelindex")){

				GameObject itmecreat=Instantiate(dragdrop.itmesdrag);
				itmecreat.GetComponent<CanvasGroup>().blocksRaycasts = true ;
				itmecreat.tag=tagen;
				itmecreat.transform.parent = gameObject.transform ;
				Camera.main.GetComponent<createfighter>().itmesdroped++;
			} else if(itme) {
				
				
				DestroyObject(transform.GetChild(0).gameObject);
				GameObject itmecreat=Instantiate(dragdrop.itmesdrag);

				itmecreat.GetComponent<CanvasGroup>().blocksRaycasts = true ;
				itmecreat.tag=tagen;
				itmecreat.transform.parent = gameObject.transform ;
				
			}

		}
		
	}
	
	
	private  bool herodraged=false ;



	private string tagen;
	
}
