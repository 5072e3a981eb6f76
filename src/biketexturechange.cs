/*
 * Retextures one bike part from Resources according to its material name, loading from paths of
 * the form BIKES/BIKE<n>/<Part><n>. Start applies the bike numbered Menu.countbike, and
 * changebiketexture applies Menu.bikenumber. Setting the static isbikeclicked flag makes every
 * instance run changebiketexture about 0.75 s later, through Update and False.
 */
using UnityEngine;

public class biketexturechange : MonoBehaviour {

	private string Texturetoload; 
    /// <summary>
    /// Shared by all instances; each instance's Start resets it to false.
    /// </summary>
    public static bool isbikeclicked;

	void Start ()  
	{

        isbikeclicked = false;
       
            // renderer.material gives this renderer its own material copy, whose name Unity
            // suffixes with ' (Instance)'; the checks below compare against that full form.
            string name = renderer.material.name;

            string toremove = "(Instance)";
            // Drops '(Instance)' from the name, keeping the text before and after it. A name
            // without it would make IndexOf return -1 and Substring throw.
            string Removeword = name.Substring(0, name.IndexOf(toremove));
            string lastpart = name.Substring(name.IndexOf(toremove)+toremove.Length, name.Length - (name.IndexOf(toremove) + toremove.Length));
            Texturetoload = Removeword + lastpart;


            if (name == "seat (Instance)")
            {
                // E.g. with countbike 3 the seat loads 'BIKES/BIKE3/Seat3'; the cast gives null if
                // the asset is missing or not a Texture2D.
                renderer.material.mainTexture = Resources.Load("BIKES/BIKE" + Menu.countbike + "/Seat" + Menu.countbike) as Texture2D;


            }

            if (name == "fork (Instance)")
            {
                renderer.material.mainTexture = Resources.Load("BIKES/BIKE" + Menu.countbike + "/Fork" + Menu.countbike) as Texture2D;


            }

            if (name == "seatbottom (Instance)")
            {
                renderer.material.mainTexture = Resources.Load("BIKES/BIKE" + Menu.countbike + "/Seatbottom" + Menu.countbike) as Texture2D;
            }

            if (name == "engine (Instance)")
            {
                renderer.material.mainTexture = Resources.Load("BIKES/BIKE" + Menu.countbike + "/Engine" + Menu.countbike) as Texture2D;
            }

            if (name == "silencenprote (Instance)")
            {
                renderer.material.mainTexture = Resources.Load("BIKES/BIKE" + Menu.countbike + "/Silencer" + Menu.countbike) as Texture2D;
            }

            if (name == "frontfork (Instance)")
            {
                renderer.material.mainTexture = Resources.Load("BIKES/BIKE" + Menu.countbike + "/Frontfork" + Menu.countbike) as Texture2D;
            }

            // Parts whose names match none of these checks keep their current texture.
            if (name == "handl_rod (Instance)")
            {
                renderer.material.mainTexture = Resources.Load("BIKES/BIKE" + Menu.countbike + "/Handle" + Menu.countbike) as Texture2D;
            }
	}
    void Update()
    {

        if (isbikeclicked == true)
        {
            // Runs every frame while the flag is set, so several False calls can be queued before
            // the first one fires.
            Invoke("False", 0.75f);
        }
    }
    public void changebiketexture()
    {
        string name = renderer.material.name;

        string toremove = "(Instance)";
        string Removeword = name.Substring(0, name.IndexOf(toremove));
        string lastpart = name.Substring(name.IndexOf(toremove) + toremove.Length, name.Length - (name.IndexOf(toremove) + toremove.Length));
        Texturetoload = Removeword + lastpart;


        if (name == "seat (Instance)")
        {
            renderer.material.mainTexture =  Resources.Load("BIKES/BIKE" + Menu.bikenumber + "/Seat" + Menu.bikenumber) as Texture2D;
        }

        if (name == "fork (Instance)")
        {
            renderer.material.mainTexture =  Resources.Load("BIKES/BIKE" + Menu.bikenumber + "/Fork" + Menu.bikenumber) as Texture2D;
        }

        if (name == "seatbottom (Instance)")
        {
            renderer.material.mainTexture =  Resources.Load("BIKES/BIKE" + Menu.bikenumber + "/Seatbottom" + Menu.bikenumber) as Texture2D;
        }

        if (name == "engine (Instance)")
        {
            renderer.material.mainTexture =  Resources.Load("BIKES/BIKE" + Menu.bikenumber + "/Engine" + Menu.bikenumber) as Texture2D;
        }

        if (name == "silencenprote (Instance)")
        {
            renderer.material.mainTexture =  Resources.Load("BIKES/BIKE" + Menu.bikenumber + "/Silencer" +Menu.bikenumber) as Texture2D;
        }

        if (name == "frontfork (Instance)")
        {
            renderer.material.mainTexture =  Resources.Load("BIKES/BIKE" + Menu.bikenumber + "/Frontfork" + Menu.bikenumber) as Texture2D;
        }

        if (name == "handl_rod (Instance)")
        {
            renderer.material.mainTexture = Resources.Load("BIKES/BIKE" + Menu.bikenumber + "/Handle" + Menu.bikenumber) as Texture2D;
        }

        
 
    }

    /// <summary>
    /// The first queued call retextures the part, clears the flag and cancels the remaining queued
    /// calls on this component, so the part is updated once.
    /// </summary>
    void False()
    {
        changebiketexture();
        isbikeclicked = false;
        CancelInvoke("False");
    }
}
