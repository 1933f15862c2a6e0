/*
 * Runs one defender that paces sideways, turns around at boundaries and other defenders, and turns
 * into a ragdoll when a powered-up player hits it. Awake picks a random starting direction. It
 * also caches the animator, mesh renderer, ragdoll and hips rigidbody, and records their local
 * positions. OnEnable hides the ragdoll again whenever the defender is re-enabled. Update clamps x
 * and moves the defender. OnTriggerEnter flips goingLeft or launches the ragdoll, and ResetRagDoll
 * puts it back after half a second. Start caches the GameController, which OnTriggerEnter reads
 * for the player's poweredUp flag.
 */
using UnityEngine;
using System.Collections;

public class Defender : MonoBehaviour {

	public RagdollDefender defenderRagdoll;
	public SkinnedMeshRenderer defenderRenderer;
	public Rigidbody hips;

	private bool goingLeft = true;
	private Vector3 orig;
	private Vector3 hipsOrig;
	private GameController gc;

	private float defenderSpeed;
	private float defenderMaxSpeed = 4.5f;
	private Animator anim;

	private void Awake()
	{
		// Random.Range(0, 2) returns 0 or 1, so about half of the defenders start with goingLeft
		// false.
		if(Random.Range(0, 2) == 0)
		{
			goingLeft = false;
		}

		defenderSpeed = defenderMaxSpeed;
		anim = GetComponent<Animator>();
		// These public fields are overwritten here with the first matching components found under
		// this object.
		defenderRenderer = GetComponentInChildren<SkinnedMeshRenderer>();
		defenderRagdoll = GetComponentInChildren<RagdollDefender>();
		// orig and hipsOrig are the ragdoll's and the hips' starting local positions, restored
		// after a hit.
		orig = defenderRagdoll.transform.localPosition;
		// The first Rigidbody under the ragdoll is treated as the hips and receives the launch
		// force in OnTriggerEnter.
		hips = defenderRagdoll.GetComponentInChildren<Rigidbody>();
		hipsOrig = hips.transform.localPosition;
		Debug.Log("hips..." + hips);
		Debug.Log("hips pos " + hipsOrig);
		// Until a hit, the ragdoll stays inactive and only the skinned mesh is drawn.
		defenderRagdoll.gameObject.SetActive(false);
	}

	private void OnEnable()
	{

		defenderRagdoll.gameObject.SetActive(false);
		defenderRenderer.enabled = true;
	}

	void Start () {
		gc = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
	}
	
	// Update is called once per frame
	private void Update () {

		// Past ±6.9 on world x the defender is put back to ±6.5, 0.4 units inside that limit.
		if(transform.position.x > 6.9f)
		{
			transform.position = new Vector3(6.5f, transform.position.y, transform.position.z);
		}
		else if(transform.position.x < -6.9f)
		{
			transform.position = new Vector3(-6.5f, transform.position.y, transform.position.z);
		}

		// When goingLeft is false, the defender moves along local -x with AnimState 0; when it is
		// true, it moves along +x with AnimState 1. Either way it covers 4.5 units per second.
		if(!goingLeft)
		{
			transform.Translate(Vector3.left * defenderSpeed * Time.deltaTime);
			anim.SetInteger("AnimState", 0);
		}
		else
		{
			transform.Translate(Vector3.right * defenderSpeed * Time.deltaTime);
			anim.SetInteger("AnimState", 1);
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		// An OOB trigger and another defender have the same effect: the direction reverses.
		if(other.CompareTag("OOB"))
		{
			if(goingLeft)
			{
				goingLeft = false;
			}
			else
			{
				goingLeft = true;
			}
		}

		if(other.CompareTag("Defender"))
		{
			if(goingLeft)
			{
				goingLeft = false;
			}
			else
			{
				goingLeft = true;
			}
		}

		// Only a powered-up player knocks the defender over. The mesh is hidden, the ragdoll is
		// shown, and its hips get a (500, 2500, 17000) push in the default Force mode, mostly
		// along z.
		if(other.CompareTag("Player") && gc.player.poweredUp)
		{
			defenderRenderer.enabled = false;
			defenderRagdoll.gameObject.SetActive(true);
			hips.AddForce(500, 2500, 17000);
			StartCoroutine(ResetRagDoll(0.5f));

		}
	}

	private IEnumerator ResetRagDoll(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		Debug.Log("Resetting...");
		defenderRagdoll.transform.localPosition = orig;

		Debug.Log("orig pos: " + hipsOrig);
		Debug.Log("old pos: " + hips.transform.position);
		hips.transform.localPosition = hipsOrig;
		// The local offset (0, 1, 0) overrides the local position set just above.
		hips.transform.localPosition = new Vector3(0, 1, 0);
		Debug.Log("new pos: " + hips.transform.position);

		// Resetting the world rotation clears the spin left over from the launch.
		hips.transform.rotation = Quaternion.identity;

		defenderRagdoll.gameObject.SetActive(false);
		defenderRenderer.enabled = true;

	}


}
