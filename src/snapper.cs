/*
 * Logs nearby "oponents" while this object is the one being dragged. Every instance adds its two
 * child points to one shared static list in Start. Each frame, only the instance whose GameObject
 * equals the static iammoving casts rays snapGap units long: left, up and down from ch1, right
 * from ch2. Any hit whose collider carries that tag is printed by side.
 */
using UnityEngine;

public class snapper : MonoBehaviour {


	public static GameObject iammoving;

	/// <summary>
	/// Shared by all instances, so it grows by two per instance; nothing here removes entries.
	/// </summary>
	public static System.Collections.Generic.List<GameObject> allOthers = new System.Collections.Generic.List<GameObject>();

	public GameObject ch1;
	public GameObject ch2;
	RaycastHit rayHit;
	/// <summary>
	/// Ray length in world units for both the casts and the debug lines.
	/// </summary>
	private int snapGap= 10;

	Ray myrayLeft;
	Ray myrayRight;
	Ray myrayTop;
	Ray myrayDown;

	// Use this for initialization
	void Start () 
	{        

		allOthers.Add(ch1);
		allOthers.Add(ch2);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Another script must set iammoving; while it is null or another object, nothing runs.
		if(iammoving!=null)
		{
			if(iammoving==gameObject)
			{

		print ("Iam alive..."+iammoving.name+" ");
		// The right-hand ray starts at ch2, the other three at ch1.
		myrayLeft= new Ray(ch1.transform.position,Vector3.left);
		myrayRight= new Ray(ch2.transform.position,Vector3.right);
		myrayTop= new Ray(ch1.transform.position,Vector3.up);
		myrayDown= new Ray(ch1.transform.position,Vector3.down);
		
			Debug.DrawRay( ch1.transform.position, Vector3.left*snapGap);
			Debug.DrawRay( ch1.transform.position, Vector3.up*snapGap);
			Debug.DrawRay( ch1.transform.position, Vector3.down*snapGap);
		
		// rayHit is reused, so each cast overwrites the previous hit.
		if(Physics.Raycast (myrayLeft,out rayHit,snapGap)  && rayHit.collider.tag=="oponents"){
			print ("Near Left..=="+rayHit.collider.name);
		}

			if(Physics.Raycast (myrayTop,out rayHit,snapGap)  && rayHit.collider.tag=="oponents"){
				print ("Near TOP..=="+rayHit.collider.name);
				
			}
			
			if(Physics.Raycast (myrayDown,out rayHit,snapGap)  && rayHit.collider.tag=="oponents"){
				print ("Near Down..=="+rayHit.collider.name);
				
			}

				Debug.DrawRay( ch2.transform.position, Vector3.right*snapGap);
				Debug.DrawRay( ch2.transform.position, Vector3.up*snapGap);
				Debug.DrawRay( ch2.transform.position, Vector3.down*snapGap);
				// Only the right ray is cast from ch2; the up and down lines drawn above are not
				// tested.
				if(Physics.Raycast (myrayRight,out rayHit,snapGap)  && rayHit.collider.tag=="oponents"){
					print ("Near Right..=="+rayHit.collider.name);
				}
			}
		}


	}
}
