/*
 * Tracks which tagged animals (Stag, Zebra, Hippo, Elephant, Crocodile) are inside this trigger
 * and writes flags onto the behavior component of each collider's parent. While an animal stays,
 * it sets inSensitiveRegion and, once a crocodile has also been seen inside, isCrocodileNearby. On
 * exit both flags are cleared. While Trailer.isCameraAnim is set, the last animal seen is
 * remembered, and a crocodile staying inside turns toward it and moves near it.
 */
using UnityEngine;

public class CloseCheck : MonoBehaviour {

	/// <summary>
	/// One flag per species, not a count. Any collider of that tag staying sets it and any collider
	/// of that tag leaving clears it, so if two stags are inside and one leaves, stagIn stays false
	/// until the other's next stay callback.
	/// </summary>
	public bool stagIn = false;
	public bool crocodileIn = false;
	public bool zebraIn = false;
	public bool hippoIn = false;
	public bool elephantIn = false;

	/// <summary>
	/// Holds the last non-crocodile animal that stayed while Trailer.isCameraAnim was set. Nothing
	/// in this class clears it, so it can still point to an animal that has left.
	/// </summary>
	private GameObject otherAnimal;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	void OnTriggerStay(Collider other) {
		// Each branch assumes the collider's parent carries the matching behavior component for
		// that tag.
		if (other.GetComponent<Collider>().tag=="Stag") {
			other.GetComponent<Collider>().transform.parent.GetComponent<StagBehaviorCrocodileLevel>().inSensitiveRegion = true;
			stagIn = true;
			if (Trailer.isCameraAnim) {
				otherAnimal=other.gameObject;
			}
		} else if (other.GetComponent<Collider>().tag=="Zebra") {
			other.GetComponent<Collider>().transform.parent.GetComponent<ZebraBehaviorCrocodileLevel>().inSensitiveRegion = true;
			zebraIn = true;
			if (Trailer.isCameraAnim) {
				otherAnimal=other.gameObject;
			}
		}	else if (other.GetComponent<Collider>().tag=="Hippo") {
			other.GetComponent<Collider>().transform.parent.GetComponent<HippoBehaviorManagerCrocodile>().inSensitiveRegion = true;
			hippoIn = true;
			if (Trailer.isCameraAnim) {
				otherAnimal=other.gameObject;
			}
		}	else if (other.GetComponent<Collider>().tag=="Elephant") {
			other.GetComponent<Collider>().transform.parent.GetComponent<ElephantBehaviorCrocodile>().inSensitiveRegion = true;
			elephantIn = true;
			if (Trailer.isCameraAnim) {
				otherAnimal=other.gameObject;
			}
		}

		
		// The crocodile moves at up to 50 units per second, about 0.83 units per frame at 60 fps.
		// It heads for a point 10 units along world +Z from the animal, while LookAt makes it face
		// the animal itself.
		if (other.GetComponent<Collider>().tag=="Crocodile") {
			other.GetComponent<Collider>().transform.parent.GetComponent<CrocodileBehaviorManager>().inSensitiveRegion = true;
			crocodileIn = true;
			if (Trailer.isCameraAnim && otherAnimal) {
				other.transform.parent.LookAt(otherAnimal.transform.position);
				other.transform.parent.position=Vector3.MoveTowards(other.transform.parent.position,otherAnimal.transform.position+Vector3.forward*10,50f*Time.deltaTime);
				
			}
		}
		
		//stag nearby
		if (stagIn && crocodileIn && other.GetComponent<Collider>().tag=="Stag") {
			// Only the collider whose callback is running is updated. An animal that was already
			// inside gets true on its first stay callback after the crocodile's stay has set
			// crocodileIn.
			other.GetComponent<Collider>().transform.parent.GetComponent<StagBehaviorCrocodileLevel>().isCrocodileNearby=true;
		} else if (!stagIn || !crocodileIn) {
			// Once either flag is false, each stay by that animal writes false again. This is how
			// a crocodile's exit reaches animals still inside.
			if (other.GetComponent<Collider>().tag=="Stag") {
				other.GetComponent<Collider>().transform.parent.GetComponent<StagBehaviorCrocodileLevel>().isCrocodileNearby=false;
			}
		}
		if (zebraIn && crocodileIn && other.GetComponent<Collider>().tag=="Zebra") {
			other.GetComponent<Collider>().transform.parent.GetComponent<ZebraBehaviorCrocodileLevel>().isCrocodileNearby=true;
		} else  if (!zebraIn || !crocodileIn) {
			if (other.GetComponent<Collider>().tag=="Zebra") {
				other.GetComponent<Collider>().transform.parent.GetComponent<ZebraBehaviorCrocodileLevel>().isCrocodileNearby=false;
			}
		}	
		if (hippoIn && crocodileIn && other.GetComponent<Collider>().tag=="Hippo") {
			other.GetComponent<Collider>().transform.parent.GetComponent<HippoBehaviorManagerCrocodile>().isCrocodileNearby=true;
		} else if (!hippoIn || !crocodileIn){
			if (other.GetComponent<Collider>().tag=="Hippo") {
				other.GetComponent<Collider>().transform.parent.GetComponent<HippoBehaviorManagerCrocodile>().isCrocodileNearby=false;
			}
		}	
		if (elephantIn && crocodileIn && other.GetComponent<Collider>().tag=="Elephant") {
			other.GetComponent<Collider>().transform.parent.GetComponent<ElephantBehaviorCrocodile>().isCrocodileNearby=true;
		} else if (!elephantIn || !crocodileIn){
			if (other.GetComponent<Collider>().tag=="Elephant") {
				other.GetComponent<Collider>().transform.parent.GetComponent<ElephantBehaviorCrocodile>().isCrocodileNearby=false;
			}
		}	
		
	}
	
	/// <summary>
	/// When an animal leaves, both of its flags are reset at once. A crocodile leaving only clears
	/// crocodileIn and its own region flag, and the animals' nearby flags fall back through their
	/// later stay callbacks.
	/// </summary>
	void OnTriggerExit(Collider other) {
		if (other.GetComponent<Collider>().tag=="Stag") {
			other.GetComponent<Collider>().transform.parent.GetComponent<StagBehaviorCrocodileLevel>().inSensitiveRegion = false;
			other.GetComponent<Collider>().transform.parent.GetComponent<StagBehaviorCrocodileLevel>().isCrocodileNearby=false;
			stagIn = false;
		} 
		if (other.GetComponent<Collider>().tag=="Zebra") {
			other.GetComponent<Collider>().transform.parent.GetComponent<ZebraBehaviorCrocodileLevel>().inSensitiveRegion = false;
			other.GetComponent<Collider>().transform.parent.GetComponent<ZebraBehaviorCrocodileLevel>().isCrocodileNearby=false;
			zebraIn = false;
		} 	
		if (other.GetComponent<Collider>().tag=="Hippo") {
			other.GetComponent<Collider>().transform.parent.GetComponent<HippoBehaviorManagerCrocodile>().inSensitiveRegion = false;
			other.GetComponent<Collider>().transform.parent.GetComponent<HippoBehaviorManagerCrocodile>().isCrocodileNearby=false;
			hippoIn = false;
		} 	
		if (other.GetComponent<Collider>().tag=="Elephant") {
			other.GetComponent<Collider>().transform.parent.GetComponent<ElephantBehaviorCrocodile>().inSensitiveRegion = false;
			other.GetComponent<Collider>().transform.parent.GetComponent<ElephantBehaviorCrocodile>().isCrocodileNearby=false;
			elephantIn = false;
		} 
		if (other.GetComponent<Collider>().tag=="Crocodile") {
			crocodileIn = false;
			other.GetComponent<Collider>().transform.parent.GetComponent<CrocodileBehaviorManager>().inSensitiveRegion = false;
		}
	}
}
