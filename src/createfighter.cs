/*
 * Runs the battle scene from the main camera. It sets up the UI for the screen size, spawns red
 * enemies per level in "Level" mode or lets the player place fighters by tapping the ground in
 * "custom" mode, then starts the round. win() runs every frame and shows the result panel when a
 * team has no tagged fighters left. buttonnext tears the round down and prepares the next one.
 * Level progress (LevelN, levelindex) and the play mode are stored in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
public class createfighter : MonoBehaviour {
	private string fighter;
	public GameObject blue;
	public GameObject red;
	public GameObject selfcontrole;
	public GameObject Joystick;
	public GameObject Joystick1;
	public GameObject buttonattack1;
	public GameObject buttonattack2;
		public GameObject itmespos;
		public GameObject itmespos2;
		public GameObject itmespos3;
		public GameObject spawposition;
		public GameObject panel;
		public GameObject panel2;
		public GameObject panel3;
		public GameObject panel4;
		public GameObject panel5;
		public GameObject grandsiseMenu;
		public GameObject grandsizmenu2;
		public bool starchase;
		public GameObject spawnPoints;
		public Text nextLevel;
	public Camera cam2;
		public Transform poscamerastar;

	public bool camfighter;
		public Text msgwinLos;
	public Text levelmsg;

	public int itmesdroped;
	/// <summary>
	/// Number of red enemies Spawn creates in Level mode. It defaults to 6.
	/// </summary>
	private float levelindex=6;
	public AudioClip[] t;
	public Image meimage;
	public GameObject holderme;
	/// <summary>
	/// Frame countdown for the camera sweep. With 30 frames at 2 units each, the camera moves 60
	/// units along x.
	/// </summary>
	private int cnt=30;
	void Start(){
		AdManager.instance.showbanner ();
		// Must run before the panels are toggled below, because it may replace panel, panel2 and
		// itmespos with their size-specific versions.
		screncontrole ();
		Joystick.SetActive (false);
		Joystick1.SetActive (false);
		buttonattack1.SetActive (false);
		buttonattack2.SetActive (false);
		if (PlayerPrefs.GetString ("playMode") == "Level") {

			// A stored value of 0 means no level has been saved yet, so the game starts with 6
			// enemies.
			if(PlayerPrefs.GetFloat("levelindex")==0)
						PlayerPrefs.SetFloat ("levelindex", 6);


			levelindex=PlayerPrefs.GetFloat("levelindex");
					panel.SetActive (false);
					panel2.SetActive (true);
					
					Spawn ();
						
					cam2.enabled = true;
				} else if (PlayerPrefs.GetString ("playMode") == "custom") {
						panel.SetActive (true);
						panel2.SetActive (false);
				}
	}

	void Update () {
		win ();
		// cnt is decremented before the call, so on the 30th frame cameraspeadcontrole sees 0 and
		// turns the joysticks on.
		if (cam2.enabled && cnt>0) {
						cnt--;
						cameraspeadcontrole ();

				}
		if (!starchase && Input.GetMouseButtonDown (0)) {

			if(fighter=="blue"){
				chosefighter(blue);
				
			}else if(fighter=="red"){
				chosefighter(red);


			}
			else if(fighter=="me" && !camfighter){
						// Renaming the prefab makes its instance "Me(Clone)". controle,
						// buttonstart, attck1, attack2 and wait all look the fighter up by that
						// name.
						selfcontrole.name="Me";
						chosefighter(selfcontrole);
				}
	

		}
	
	}
	void create(Vector3 v,GameObject GB){
		GameObject.Instantiate (GB,v,GB.transform.rotation);
		
	}

	private void cameraspeadcontrole(){
			Vector3 v = cam2.transform.position;
			v.x += 2;
			cam2.transform.position = v;
			if(cnt==0){
			Joystick.SetActive (true);
			Joystick1.SetActive (true);
			buttonattack1.SetActive (false);
			buttonattack2.SetActive (false);}
		}
	

	private void chosefighter(GameObject gob){
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) {
			if (hit.collider.tag == "plan") {
				// Only hits on colliders tagged "plan" place a fighter. The height is fixed at
				// 2.457, and x and z come from the hit point.
				Vector3 ve = new Vector3 (hit.point.x, 2.457f, hit.point.z);
				create (ve,gob);
				if(fighter=="me"){
					camfighter=true;
				}
			}
			}

	}

	public void buttonblue(){
		fighter="blue";
	}
	public void buttonred(){
		fighter="red";
	}
	public void buttonself(){
				fighter="me";
		}

	public void buttonstart(){
		GetComponent<AudioSource> ().clip = t [1];
		GetComponent<AudioSource> ().Play ();
		itmesdroped = 0;
		starchase=true;
		panel.SetActive (false);
		panel2.SetActive (false);
		if (camfighter) {

						// In first-person play, the view switches to the camera child of the
						// player's fighter, the attack buttons are shown, and the overview camera
						// is turned off.
						GameObject.Find ("Me(Clone)").transform.FindChild ("Camera2").GetComponent<Camera> ().enabled = true;
						Joystick.SetActive (true);
						Joystick1.SetActive (false);
						buttonattack1.SetActive (true);
						buttonattack2.SetActive (true);
						cam2.enabled = false;
				} else {
						// Otherwise the overview camera restarts its 30-frame sweep from the start
						// position.
						cam2.transform.position = poscamerastar.position;
						cam2.enabled = true;
						cnt = 30;
				}
		}

	/// <summary>
	/// Sets attack state 2 on the player's fighter. The wait coroutine returns it to idle after one
	/// second.
	/// </summary>
	public void attck1(){
		GameObject.Find ("Me(Clone)").GetComponent<controle> ().an.SetInteger ("moving", 2);
		StartCoroutine ("wait");
	}

	public void attack2(){
				GameObject.Find ("Me(Clone)").GetComponent<controle> ().an.SetInteger ("moving", 3);
		StartCoroutine ("wait");
				
		}

	public void buttonnext(){
		GetComponent<AudioSource> ().clip = t [0];
		GetComponent<AudioSource> ().Play ();
		if (PlayerPrefs.GetString ("playMode") == "Level") {
						panel2.SetActive (true);
						panel3.SetActive (false);
						// A win advances LevelN and saves levelindex, which Spawn may already have
						// increased. After a loss, the same level is replayed.
						if (msgwinLos.text == "You Win") {
				
								destroyall ("blue");
				
								PlayerPrefs.SetFloat ("LevelN", PlayerPrefs.GetFloat ("LevelN") + 1);
								PlayerPrefs.SetFloat ("levelindex", levelindex);
						}
						destroyall ("red");
						destroyall ("blue");
						destroyall ("dead");
						clearpanel ();
						starchase = false;
						cam2.transform.position = poscamerastar.position;
						cnt = 30;
			
						Spawn ();
		} else if (PlayerPrefs.GetString ("playMode") == "custom") {
						panel3.SetActive (false);
						panel.SetActive (true);
						destroyall ("red");
						destroyall ("blue");
						destroyall ("dead");
						cam2.enabled = false;
						starchase = false;
						Joystick.SetActive (false);
						Joystick1.SetActive (false);
						buttonattack1.SetActive (false);
						buttonattack2.SetActive (false);
				}
				// An interstitial is attempted after every round, in both modes.
				AdManager.instance.showintersial ();
		}

	IEnumerator wait(){
		yield return new WaitForSeconds (1);
		GameObject.Find ("Me(Clone)").GetComponent<controle> ().an.SetInteger ("moving", 0);
		}
	/// <summary>
	/// Pairs each placement slot with the spawn point at the same child index. A slot holding a
	/// "droped" item spawns a blue fighter, and any other item spawns the self-controlled fighter.
	/// </summary>
	public void createposition(){
			destroyall ("blue");
			for (int i = 0; i < itmespos.transform.childCount; i++) {
						if (itmespos.transform.GetChild (i).childCount > 0) {
								if (itmespos.transform.GetChild (i).GetChild (0).tag == "droped") {
										create (spawposition.transform.GetChild (i).position, blue);
								} else {
										selfcontrole.name = "Me";
										create (spawposition.transform.GetChild (i).position, selfcontrole);
										camfighter = true;

								}
						}
				}
		}

	public void home(){
		Application.LoadLevel (0);
	}
	private void Spawn(){
			levelindex =PlayerPrefs.GetFloat ("levelindex");
			int ran;
		// Every third level adds one enemy. LevelN 3 gives b = 1, so 6 becomes 7. LevelN 4 gives
		// 1.33, so the count is unchanged. LevelN 0 is excluded.
		float b=PlayerPrefs.GetFloat ("LevelN")/3;
		if(Mathf.Approximately(b,Mathf.RoundToInt(b)) && b!=0){
				levelindex++;

		}
		for (int i=0;i<levelindex; i++) {
				ran =Random.Range (0,spawnPoints.transform.childCount);
					Instantiate(red,spawnPoints.transform.GetChild(ran).position,red.transform.rotation);
					// Each chosen spawn point is deactivated after use.
					spawnPoints.transform.GetChild(ran).gameObject.SetActive(false);


		}
		}
	private void win(){
		// Both checks run every frame while starchase is set. If both teams are empty at once, the
		// second message overwrites the first.
		if ( GameObject.FindGameObjectsWithTag("red").Length == 0 && starchase) {
			if(PlayerPrefs.GetString("playMode")=="Level"){
				msgwinLos.text="You Win";
				float next=PlayerPrefs.GetFloat("LevelN")+1;
				levelmsg.text="Level "+next+" Passed";
				panel3.SetActive(true);
				cam2.enabled=true;
				camfighter=false;
			}else if(PlayerPrefs.GetString("playMode")=="custom"){
				msgwinLos.text="Blue Win";
				panel3.SetActive(true);
				// Clearing fighter stops taps from placing anyone until a fighter button is
				// pressed again.
				fighter=string.Empty;
				camfighter=false;
			}
		}
		if (GameObject.FindGameObjectsWithTag ("blue").Length == 0 && starchase) {
			if(PlayerPrefs.GetString("playMode")=="Level"){
				msgwinLos.text="You Lose";
				panel3.SetActive(true);
				cam2.enabled=true;
				camfighter=false;
			}else if(PlayerPrefs.GetString("playMode")=="custom"){
				msgwinLos.text="Red Win";
				panel3.SetActive(true);
				fighter=string.Empty;
				camfighter=false;
			}
		}
	}
	void destroyall(string tag){
		GameObject[] o=GameObject.FindGameObjectsWithTag (tag);
		foreach(GameObject ob in o){
			Destroy (ob);
		}
	}
	void clearpanel(){
		// Removes the item placed in each slot. It also rebuilds the player's portrait under
		// holderme if it was used up, so it can be dragged again.
		for(int i=0;i<itmespos.transform.childCount;i++){
			if(itmespos.transform.GetChild(i).childCount>0)
			Destroy(itmespos.transform.GetChild(i).GetChild(0).gameObject);
		}
		if (holderme.transform.childCount==0) {
			Instantiate(meimage,
						meimage.transform.position,
			            meimage.transform.rotation).transform.parent=holderme.transform;
				}
}
	
	private void screncontrole(){
		// Narrow screens below 500 pixels and wide screens of 1200 pixels or more swap in their
		// own menus and slot rows. Widths in between keep the Inspector defaults.
		if (Screen.width < 500) {
			panel2=panel4;
			panel=panel5;
			itmespos=itmespos2;
			
		}else if(Screen.width>=1200){
			panel2=grandsiseMenu;
			panel=grandsizmenu2;
			itmespos=itmespos3;
		}		
	}
	
}
