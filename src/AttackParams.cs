/// <summary>
/// Bundles one hit's damage, critical and bypass flags, and its attacker.
/// </summary>
public class AttackParams
{
	public float damage;
	public bool ignoreArmor;
	public bool ignoreShield;
	public bool undodgeable;
	public bool isCritical;
	public bool isDamageFromSkill;
	public IInteracterDM interacterDM;
	public InteracterEntity executioner;
}
