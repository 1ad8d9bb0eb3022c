/*
 * Raises a UnityEvent when something enters its trigger or collides with it, with each source
 * switchable, and offers ApplyForce as an explosion that an event can call.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;

namespace SWS
{
	public class EventCollisionTrigger : MonoBehaviour
	{
		public UnityEvent myEvent;

		public bool onTrigger = true;

		public bool onCollision = true;

		private void OnTriggerEnter(Collider other)
		{
			if (onTrigger)
			{
				myEvent.Invoke();
			}
		}

		private void OnCollisionEnter(Collision other)
		{
			if (onCollision)
			{
				myEvent.Invoke();
			}
		}

		public void ApplyForce(int power)
		{
			Vector3 position = base.transform.position;
			float radius = 5f;
			Collider[] colliders = Physics.OverlapSphere(position, radius);
			foreach (Collider collider in colliders)
			{
				navMove mover = collider.GetComponent<navMove>();
				if (mover != null)
				{
					mover.Stop();
					// Stopping the navMove, then disabling its agent and trigger flag, hands the
					// object over to physics so the force can move it.
					collider.GetComponent<NavMeshAgent>().enabled = false;
					collider.isTrigger = false;
				}
				Rigidbody body = collider.GetComponent<Rigidbody>();
				if (body != null)
				{
					body.AddExplosionForce(power, position, radius, 100f);
				}
			}
		}
	}
}
