/*
 * Start copies the three Inspector flags into a dictionary under "freeze", "slowTime" and "haste".
 * The entries are snapshots and do not follow later changes to the bool fields.
 */
using UnityEngine;
using System.Collections;

public class EffectList : MonoBehaviour {

	public System.Collections.IDictionary listEffects;
	public bool isFreezeEnabled;
	public bool isSlowTimeEnabled;
	public bool isHasteEnabled;

	private static float counter;

	private void Start(){
		listEffects = new System.Collections.Generic.Dictionary<string,bool>();
		listEffects.Add("freeze", isFreezeEnabled);
		listEffects.Add("slowTime", isSlowTimeEnabled);
		listEffects.Add("haste", isHasteEnabled);
	}

	private void Update(){

	}

	private void OnDestroy(){

	}

}
