/*
 * Sets the exhaust particle rate from the car controller on this object's root.
 */
using UnityEngine;

public class Exhaust : MonoBehaviour
{
    private RCC_CarControllerV3 myc;
    private ParticleSystem myParticleSystem;
    private ParticleSystem.EmissionModule emissionModule;

    void Start()
    {
        myParticleSystem = GetComponent<ParticleSystem>();
        emissionModule = myParticleSystem.emission;
        myc = transform.root.gameObject.GetComponent<RCC_CarControllerV3>();
    }

    void Update()
    {
        if (myc.currentGear == 0)
        {
            // In gear 0 the rate grows with engine RPM. For example, 2000 RPM gives 5 + 0.5 × 40 =
            // 25 particles per second, and every other gear stays at 5.
            emissionModule.rate = 5f + (myc.engineRPM / 4000f) * 40f;
        }
        else
        {
            emissionModule.rate = 5f;
        }
    }
}
