/*
 * Fades in this class's PT on start, then a coroutine waits three seconds and swaps it for the
 * main menu's PT.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class P_ArRush : GuiBMB<P_ArRush> {

	// Use this for initialization
	void Start () {
		BMBSingleton<GuiManager>.I.FadeInAShitTone(PT);

		StartCoroutine(EnableGame());
	}

	IEnumerator EnableGame(){
		yield return new WaitForSeconds(3f);
				
		BMBSingleton<GuiManager>.I.FadeInAShitTone(P_MainMenu.PT);
		BMBSingleton<GuiManager>.I.FadeOutAShitTone(PT);
		
	}
	

}
