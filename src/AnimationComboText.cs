/*
 * ShowCombo starts a loop that lifts the object 0.01 units and lowers its material alpha each tick
 * until it is transparent, then destroys the object.
 */
using UnityEngine;
using System.Collections;

public class AnimationComboText : MonoBehaviour {
	private float counter = 1;

	public void ShowCombo () { 
		StartCoroutine ("Animate");
	}

	private IEnumerator Animate(){
		while(true){
			renderer.material.color = new Color(renderer.material.color.r, 
				renderer.material.color.g, 
				renderer.material.color.b, 
				counter);

			renderer.transform.position = new Vector3 (renderer.transform.position.x,
			                                           renderer.transform.position.y+0.01f,
			                                             renderer.transform.position.z);
			
			// From 1, alpha reaches 0 after 50 ticks of at least 0.01 s each.
			counter -= 0.02f;
			
			if(counter <= 0){
				StopCoroutine("ShowCombo");
				Destroy(gameObject);
			}

			yield return new WaitForSeconds (0.01f); 
		}
	}

}
