using System;
using UnityEngine;
[System.Serializable]
public class Test_Death : UnityEngine.MonoBehaviour {
	public Texture2D textureToDisplay ;
	public virtual void  OnCollisionEnter( Collision theCollision  )
	{		
		if(theCollision.gameObject.name == "Floor")
		{
			Debug.Log("Hit the floor");
				// GUI.Label only draws inside OnGUI, so this call from a collision handler is not
				// expected to show anything.
				GUI.Label(new Rect(10, 40, textureToDisplay.width, textureToDisplay.height), textureToDisplay);
		}
		else 
		{
			if(theCollision.gameObject.name == "Coin")
				Debug.Log("Hit the Coin");
		}
	}
	public virtual void  Main () {
	}
}
