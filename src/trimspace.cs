using UnityEngine;
public class trimspace : MonoBehaviour {

	// Use this for initialization
	public string Str1 ="I am legend";
	private char[] chartrim = new char[1];
	void Start () {
		chartrim[0] = ' ';
		
		Str1= Str1.Replace(" ",string.Empty);

		string resul;
		
		resul  = Str1;
		print( string.Empty+resul);
		
	}
	
	// Update is called once per frame
	void Update () 
	{



	}
}
