/*
 * Damages any collider that stays inside this trigger by sending "Damage" up its hierarchy, at
 * most once per damageDelay seconds, using one timer shared by all overlapping colliders.
 */
using UnityEngine;

public class SimpleFire : MonoBehaviour 
{	
	[SerializeField] private int damage = 10;
	[SerializeField] private float damageDelay = 1;
	
	private float lastDamageTime;
	
	void OnTriggerStay(Collider other) 
	{
		DoDamage(other);
	}
	
	private void DoDamage(Collider other)
	{
		if (Time.time > lastDamageTime + damageDelay) 
		{
			other.SendMessageUpwards("Damage", damage);
			lastDamageTime = Time.time;
		}
	}
}
