using UnityEngine;

public class GetSetParticle : MonoBehaviour
{
    public ParticleEmitter particleEmitter;
    public GameObject colllideGo;

    public bool placeCoins; 

    Vector3 position;
    void Start()
    {
        // Clear any current Particles in system
        particleEmitter.ClearParticles();

        // Emit the new Particles
        particleEmitter.Emit();

        // Particles and spawned objects start at z = 5 and step 2 apart: 5, 7, 9 and so on.
        position = new Vector3(0, 0, 5);
        // Create a temporary copy of the Particle array
        Particle[] particles = particleEmitter.particles;
        
        for (int i = 0; i < particles.Length; i++)
        {
            // Modify the temp particle "position" variable making each one different, then instantiate a new GameObject
            particles[i].position = position;
            // Spawns one colllideGo per emitted particle, at that particle's position.
            Instantiate(colllideGo, position, Quaternion.identity);
            position += new Vector3(0, 0, 2);
            particles[i].color = Color.red;
        }

        // Assign new "position" of temp array to the Particles
        particleEmitter.particles = particles;  

    }

    void LateUpdate()
    {

    }
}
