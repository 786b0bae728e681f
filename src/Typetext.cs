/*
 * Typewriter effect: each time the object is enabled, it takes the Text's current string, clears
 * it and, after half a second, re-types it one character per letterPause. It plays the type clip
 * on every other letter, and disabling the object restores the full string.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Typetext : MonoBehaviour {
	public float letterPause;
	public AudioClip typeSound1;
	public AudioSource planesource;

	string message;
	Text textComp;
	bool isTypingSound = true;
	void OnEnable () {
	textComp = GetComponent <Text> ();
	message = textComp.text;
	textComp.text = string.Empty;
	StartCoroutine (TypeText ());
	isTypingSound = true;
}
void OnDisable () {
	textComp.text = message;
}
        
IEnumerator TypeText () {
    yield return new WaitForSeconds(0.5f);
    foreach (char letter in message.ToCharArray()) 
    {
        if(isTypingSound)
        {
            planesource.PlayOneShot(typeSound1, 0.8f);
        }
        textComp.text += letter;
        yield return new WaitForSeconds (letterPause);
        isTypingSound = !isTypingSound;
    }
}
}
