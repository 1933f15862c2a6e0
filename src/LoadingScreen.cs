/*
 * Shows a pulsing loading image, then loads MainScene. Update steps the image alpha by 0.1 each
 * frame and reverses at 0 and 1. Meanwhile a coroutine started in Start waits 3.5 seconds before
 * loading.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour {

	[SerializeField] private Image loadingImage;
	private float changeAlpha = -0.1f;
	private float delay = 3.5f;

	void Awake () {
	}

	void Start()
	{
		StartCoroutine(loadMainLevel());
	}
	
	// Update is called once per frame
	void Update () {
		if (loadingImage) {
			float alpha = loadingImage.canvasRenderer.GetAlpha();
			if(alpha >= 1)
			{
				changeAlpha = -0.1f;
			}else if(alpha <= 0)
			{
				changeAlpha = 0.1f;
			}
			// The step is per frame, not per second: a fade from 1 to 0 takes about ten frames.
			loadingImage.canvasRenderer.SetAlpha(alpha + changeAlpha);
		}
	}

	IEnumerator loadMainLevel(){
		yield return new WaitForSeconds (delay);
		Application.LoadLevel ("MainScene");
	}
}
