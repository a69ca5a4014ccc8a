/// <summary>
/// FullDamage bonus. Increases the damages of the next shot to 3x.
/// </summary>
[BonusFeatures(CombatMaxInstances=1)]
public class FullDamageBonus : BonusByDamageBase
{
	/// <summary>
	/// Initializes a new instance of the <see cref="FullDamageBonus"/> class.
	/// </summary>
	public FullDamageBonus() : base(Globalization.Texts.FullDamageBonus, int.MaxValue) {}
}
