/*
 * Holds one object's base speed, speed multiplier, coin and cake counts, lives and scaled time
 * played. Effective speed is base speed times the multiplier, which effects change by adding
 * deltas.
 */
using UnityEngine;

public class BasicInfoComponent : MonoBehaviour {

	public float speedMultiplier;

	public float mSpeed{ get; private set;}
	public string mName{ get; private set;}
	public int mTotalCoin{ get; private set;}
	public int mTotalCake{ get; private set;}
	public float mTimePlayed{ get; private set;}
	public int mLife{ get; private set;}
	
	
	private void Start(){
		Initialize ();
	}

	public void Initialize(){
		// mSpeed and mName are not reset here.
		speedMultiplier = 1f;
		mTotalCoin = 0;
		mTotalCake = 0;
		mTimePlayed = 0;
		mLife = 3;
	}

	private void Update(){
		mTimePlayed += Time.deltaTime;
	}
	
	// methods
	public float GetSpeed(){
		// A multiplier below zero counts as 0. Base 10 with haste (+1) and freeze (-0.5) gives 10
		// × 1.5 = 15.
		float x = (speedMultiplier > 0) ? speedMultiplier : 0;
		return mSpeed * x;
	}
	
	public void SetInitialSpeed(float speed){
		this.mSpeed = speed;
	}
	
	public void SetSpeedMultiplier(float x){
		// Adds a delta rather than setting a value, so each effect must undo exactly what it
		// added.
		this.speedMultiplier += x;
	}

	// methods
	public void AddCoin(){
		this.mTotalCoin += 1;
	}

	public void MinusLife(){
		this.mLife -= 1;
	}

	public void AddCake(){
		this.mTotalCake += 1;
	}
}
