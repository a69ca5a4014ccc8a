/// <summary>
/// DoubleDamage bonus. Increases the damages of next fire by 2x.
/// </summary>
[BonusFeatures(CombatMaxInstances=int.MaxValue)]
public class DoubleDamageBonus : BonusByDamageBase
{
	/// <summary>
	/// Initializes a new instance of the <see cref="DoubleDamageBonus"/> class.
	/// </summary>
	public DoubleDamageBonus() : base(Globalization.Texts.DoubleDamageBonus, 1) {}

}
