/*
 * Spawns two particle effects as children at this object's position on demand and removes each one
 * once its particle system has finished. Update polls both every frame, and OnDisable destroys any
 * that remain, so the effects do not outlive the disabled object.
 */
using UnityEngine;

public class InstantiateEffect : MonoBehaviour {

	public GameObject ParticlePrefab;
    public GameObject ParticlePrefab2;
	
    private GameObject emitter;
    private GameObject emitter2;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        
        // Each prefab must carry a ParticleSystem on its root; IsAlive turns false once all of its
        // particles are gone.
        if ((emitter != null) && !emitter.GetComponent<ParticleSystem>().IsAlive())
            DestroyObject(emitter);

        if ((emitter2 != null) && !emitter2.GetComponent<ParticleSystem>().IsAlive())
            DestroyObject(emitter2);
	}

    public void InstatiateNow()
    {
        emitter = (GameObject)Instantiate(ParticlePrefab, transform.position, transform.rotation);
        emitter.transform.parent = transform;
      

        emitter2 = (GameObject)Instantiate(ParticlePrefab2, transform.position, transform.rotation);
        emitter2.transform.parent = transform;
       
    }

    public void OnDisable()
    {
        if(emitter)
            Destroy(emitter);

        if (emitter2)
            Destroy(emitter2);
    }
}
