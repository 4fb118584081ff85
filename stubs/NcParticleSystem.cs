// Stand-in for NcParticleSystem, a particle effect of an outside effects package. Nothing is drawn.
using UnityEngine;

public class NcParticleSystem : MonoBehaviour
{
}
