using UnityEngine;

/// <summary>
/// Base class of bonuses.
/// </summary>
public abstract class BonusBase : MonoBehaviour, IBonus
{
	/// <summary>
	/// Gets the name of bonus.
	/// </summary>
	/// <value>The name of bonus.</value>
	public string Name { get; private set; }

	/// <summary>
	/// Gets or sets the bonus bar.
	/// </summary>
	/// <value>The bonus bar.</value>
	public BonusBarController BonusBar { get; set; }
	
	/// <summary>
	/// Initializes a new instance of the <see cref="BonusBase"/> class.
	/// </summary>
	/// <param name='name'>Name.</param>
	protected BonusBase(string name)
	{
		Name = name;
	}

	/// <summary>
	/// Abstract method to be called when the player uses the bonus.
	/// </summary>
	public abstract void Execute();
}
