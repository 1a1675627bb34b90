using UnityEngine;

// The blast of an exploding vehicle.
public static class ExplodeJuggernaut
{
	const float explosionForce = 10.0f;
	const float explosionRadius = 15.0f;

	// Pushes the vehicles' bodies away from the exploding vehicle, the nearer the harder.
	public static void PropelVehicles(GameObject vehicle)
	{
		Vector3 explosionPosition = vehicle.transform.position;
		foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
		{
			body.AddExplosionForce(explosionForce, explosionPosition, explosionRadius);
		}
	}
}
