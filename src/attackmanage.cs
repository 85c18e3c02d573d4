/*
 * Trigger volume that removes one hit from any collider whose tag matches tagn; that collider must
 * carry a controle component.
 */
using UnityEngine;

public class attackmanage : MonoBehaviour {

	public string tagn;
	void OnTriggerEnter(Collider c){
				if (c.tag==tagn) {
						c.gameObject.GetComponent<controle> ().hit--;
				}
		}
}
