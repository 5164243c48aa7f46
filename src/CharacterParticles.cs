/*
 * Component holding a character's projectile, flash, death, pulse and self-shot effect prefabs,
 * plus the projectile size in Unity units.
 */
using UnityEngine;

public class CharacterParticles : MonoBehaviour
{
    public GameObject bulletProjectile;
    [Tooltip("How large is the bullet prefab? in unity units")]
    public float bulletProjectileSize;
    public GameObject bulletShotFlash;
    public GameObject bulletHitFlash;
    public GameObject deathParticle;
    public GameObject pulseAsset;
    public GameObject onBulletShotSelfParticle;
}
