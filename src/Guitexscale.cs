/*
 * Derives button scale values from a button's size, a page resolution and the smaller screen side,
 * storing them in static fields that buttoncalculations fills in order.
 */
using UnityEngine;

class Guitexscale : MonoBehaviour {
	
	private static float xval;
	private static float xdashval;
	public static float ydashval;
	public static float zval;
	
	static void xfun(float buttonwidth,float buttonheight)// finding the button aspect width
	{
		
		xval=buttonwidth/buttonheight;
		
	}
	
	static void  xdashfun(float buttonwidth,float pageres,float minscreen)// power bar to find x dash
	{
		
		xdashval= (buttonwidth*minscreen)/pageres;
		
	}
	
	static void  ydashfun(float minscreen,float xdashval)// y dash value
	{
		
		ydashval =minscreen/xdashval;
		
	}
	
	static void  zfun()//  for z 
	{
		
		zval = xval*ydashval;
		
	}
	
	 public static void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
	{
		xfun(buttonwidth,buttonheight);//Calling for x function
		xdashfun(buttonwidth,pageres,minscreen);//Calling for x dash function
		ydashfun(minscreen,xdashval);//Calling for y dash function
		// zval works out to pageres / buttonheight: width 200, height 100, pageres 1000 and
		// minscreen 500 give xval 2, xdash 100, ydash 5 and zval 10.
		zfun();//Calling for Z function
	}
}
