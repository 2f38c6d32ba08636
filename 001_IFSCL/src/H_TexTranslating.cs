/*
 * Scrolls the renderer's main texture by adding Speed times frame time to its offset each frame,
 * wrapping each axis by one unit.
 */
using UnityEngine;

public class H_TexTranslating : MonoBehaviour {

	public Vector2 Speed;
	
	private Vector2 Offsetter;
	
	private Material MyMtrl;

	 void Awake () {
			
		Offsetter = new Vector2(0.0f,0.0f);
        MyMtrl = GetComponent<Renderer>().material;
		MyMtrl.SetTextureOffset ("_MainTex", Offsetter);
	
	}
	
	// Update is called once per frame
	 void Update () {

	    Offsetter += (Time.deltaTime * Speed);
		
		// Shifting by a whole unit leaves a tiled texture looking the same while keeping the
		// offset small, e.g. 1.02 becomes 0.02.
		if(Offsetter.y > 1.0f)
		{ 
			Offsetter.y -= 1.0f;
		}
		else if (Offsetter.y < -1.0f)
		{
			Offsetter.y += 1.0f;
		}

		 if(Offsetter.x > 1.0f)
		{ 
			Offsetter.x -= 1.0f;
		}
		else if (Offsetter.x < -1.0f)
		{
			Offsetter.x += 1.0f;
		}

		MyMtrl.SetTextureOffset("_MainTex", Offsetter);
	
	 }
}
