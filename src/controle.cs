/*
 * Drives one fighter, either by AI that chases the nearest object tagged tagen or by on-screen
 * stick input, and counts down hit until it dies. Update picks AI or input control from
 * selfcontrole, then checks for death every frame. The animator integer "moving" carries the
 * state: 0 idle, 1 run, 2 and 3 attacks, 4 when no enemies are left. Game state is read from the
 * createfighter on the main camera.
 */
using UnityEngine;
using CnControls;
public class controle : MonoBehaviour {
		public float movespeed;
		public float rotationdamping;
	public Animator an;
		private float lowdestancepplayer;
		private GameObject[] player;
	public string tagen;
	private bool stop;
	private int playerindex;
	public bool selfcontrole=true;
	private Rigidbody rg;

	/// <summary>
	/// Remaining hits. attackmanage lowers it, and dead() acts once it reaches zero or below.
	/// </summary>
	public int hit;
	// Use this for initialization
	void Start () {
		an=GetComponent<Animator>();
		player=GameObject.FindGameObjectsWithTag(tagen);
		rg=GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
		if (selfcontrole) {
			Aicontrole();
		} else {
			controleCaracter();
		}
		dead();
	

	}
	/// <summary>
	/// Refetches the enemies and keeps the nearest one in playerindex. With distances 20, 8 and 12,
	/// it returns 8 with index 1. If no enemies are found, the previous distance and index are left
	/// unchanged.
	/// </summary>
	private float distancelow(){
		player = GameObject.FindGameObjectsWithTag(tagen);
		for (int i=0; i<player.Length; i++) {
			float dist=Vector3.Distance (player [i].transform.position, this.transform.position);
			if(i==0){
				lowdestancepplayer=dist;
				playerindex=0;
			}
			else  if (lowdestancepplayer>dist){
				lowdestancepplayer=dist;
				playerindex=i;
			}
		}

			return lowdestancepplayer;

	}
	void chase(){
		this.transform.Translate(Vector3.forward*movespeed*Time.deltaTime);
	}

	void lockat(){
	// The guard is needed because distancelow can refetch a shorter array than the one playerindex
	// was chosen from.
	if (player.Length>playerindex) {
						Quaternion rotation = Quaternion.LookRotation (player [playerindex].transform.position - transform.position);
						transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * rotationdamping);
				}
	}
	
	public void dead(){
		// The "die" flag makes this run once per fighter, even though Update calls it every frame.
		if(hit<=0  && !an.GetBool("die") ){
			// The player's own fighter is recognised by the clone name. Its death switches back to
			// the overview camera and the movement joystick.
			if(gameObject.name=="Me(Clone)"){
				Camera.main.GetComponent<createfighter>().cam2.GetComponent<Camera>().enabled=true;
				Camera.main.GetComponent<createfighter>().camfighter=false;
				Camera.main.GetComponent<createfighter>().buttonattack1.SetActive(false);
				Camera.main.GetComponent<createfighter>().buttonattack2.SetActive(false);
				Camera.main.GetComponent<createfighter>().Joystick1.SetActive(true);
			}

			// Retagging to "dead" drops the fighter from the tag searches in win() and
			// distancelow(). Its team can therefore empty out while the death animation plays
			// during the five seconds before destruction.
			tag="dead";
			an.SetBool("die",true);
			selfcontrole=true;
			Destroy (gameObject,5);
		}
	}

	void controleCaracter(){

		// control rotation
		float rot=CnInputManager.GetAxis ("Horizontal")*Time.deltaTime*50;
		transform.Rotate (0, rot , 0);

		//control motion
		float ver = CnInputManager.GetAxis ("Vertical");
		if (ver > 0) {
						this.transform.Translate (Vector3.forward * ver * movespeed * Time.deltaTime);
						an.SetInteger("moving",1);
				} else if (ver < 0) {
						this.transform.Translate (Vector3.forward * ver * movespeed * Time.deltaTime);
			an.SetInteger("moving",1);
						
						} else if (ver == 0 &&  an.GetInteger("moving")!=2 &&  an.GetInteger("moving")!=3) {
						an.SetInteger ("moving", 0);
				}

	}

	public void Aicontrole(){
		// The AI acts only after the round has started, while enemies remain and while this
		// fighter is not dead.
		if (GameObject.Find ("Main Camera").GetComponent<createfighter> ().starchase && 
		    GameObject.FindGameObjectsWithTag (tagen).Length > 0 && 
		    tag!="dead") {
				if(distancelow()>15){
					if(!an.GetCurrentAnimatorStateInfo(0).IsName("Run")){
						an.SetInteger("moving",1);}
						lockat ();
						chase ();

					}
					else if(distancelow()<15){
						// Random.Range with integers excludes its upper bound, so this picks
						// attack 2 or 3. At a distance of exactly 15 neither branch runs.
						an.SetInteger("moving",Random.Range(2,4));}
		} else if (GameObject.FindGameObjectsWithTag (tagen).Length == 0 &&
		    GameObject.Find ("Main Camera").GetComponent<createfighter> ().starchase) {
			an.SetInteger ("moving", 4);

				}
							
					}
		
	void OnTriggerEnter(Collider c){
		// A killzon trigger kills whatever hit is left, through dead() as a last hit would, and the
		// object is destroyed after one second.
		if(c.tag=="killzon"){
			hit=0;
			dead();
			Destroy (gameObject,1);
		}
	}

}
