using UnityEngine;
public class trimspace : MonoBehaviour {

	// Use this for initialization
	public string Str1 ="I am legend";
	private char[] chartrim = new char[1];
	void Start () {
		chartrim[0] = ' ';
		
		Str1= Str1.Replace(" ",string.Empty);

		print( string.Empty+Str1);
		
	}
	
	// Update is called once per frame
	void Update () 
	{



	}
}
