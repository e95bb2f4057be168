/*
 * Fades a full-screen texture out after a level loads, then destroys its object once fadeTime
 * seconds have passed.
 */
using UnityEngine;

[System.Serializable]
public class LoadingLevel : MonoBehaviour
{
	public Texture2D fadeTexture;
	public int fadeTime;
	private float startTime;

	public void OnLevelWasLoaded() {
		startTime = Time.time;

	}

	public void Update() {
		if(Time.time - startTime >= fadeTime)
			Destroy(gameObject);
	}

	public void OnGUI() {
		GUI.color = Color.white;

		// Lerp clamps the time to 0..1, so 0.5 s gives alpha 1.5 and any time from 1 s on gives 0.
		float alpha = Mathf.Lerp(3.0f, 0, Time.time - startTime);//time decrease from 3 to 0
		Color color = GUI.color;
		color.a = alpha;
		GUI.color = color; //apply alpha value to GUI
		//drawing background
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
	}

}
