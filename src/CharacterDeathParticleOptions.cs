/*
 * Places a spawned death-particle object. If transformProperty is set, attaching parents the
 * particle to that transform and takes precedence over following, which instead adds a
 * StaticFollower. With no transform set, nothing changes.
 */
using UnityEngine;

public class CharacterDeathParticleOptions : MonoBehaviour
{
    public bool shouldFollowTransform;
    public bool shouldAttachTransform;
    public Transform transformProperty;

    CharacterParticles particles;

    public CharacterDeathParticleOptions()
    { }

    public void ExecuteConfig(GameObject deathParticle)
    {
        if (shouldAttachTransform && transformProperty != null)
        {
            deathParticle.transform.parent = transformProperty;
        }
        else if (shouldFollowTransform && transformProperty != null)
        {
            deathParticle.AddComponent<StaticFollower>().objectToFollow = transformProperty;
        }
    }
}
