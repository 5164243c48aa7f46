/*
 * Holds the inspector choices the particle tester reads: which hero or enemy to load, its level
 * and which skill index to fire.
 */
using UnityEngine;

public class ParticleTesterParams : DisposableSingleton<ParticleTesterParams>
{
    public enum EntityType
    {
        Hero,
        Enemy
    }

    public string characterId;
    public EntityType entityType;
    [Range(0,10)]
    public int skillIndex;
    public int level;
    public bool enableAreaAttackSkillHelper;

    private void Start()
    {
    }
}
