/// <summary>
/// Adds no behaviour beyond the base: effect visuals on Execute and shared-visual cleanup on
/// OnDestroy.
/// </summary>
public class FrenzyEffectStatusComponent : EffectStatusComponent
{
	float previousSpeed;

	public override void Execute()
	{
		base.Execute();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
