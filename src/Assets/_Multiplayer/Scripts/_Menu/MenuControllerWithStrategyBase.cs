/*
 * Base for menu controllers that delegate their behaviour to a swappable strategy and install a
 * default one at construction.
 */
using iBattleships.Menu.Strateties;

public abstract class MenuControllerWithStrategyBase<TStrategy> : MenuControllerBase 
    where TStrategy : IMenuStrategy
{
    #region Properties
    protected TStrategy Strategy
    {
        get; 
        private set;
    }
    #endregion

    #region Constructor
    protected MenuControllerWithStrategyBase(TStrategy defaultStrategy)
    {
        SetStrategy(defaultStrategy);
    }
    #endregion

    #region Public methods
    public void SetStrategy(TStrategy strategy)
    {
        // Null on the first call from the constructor. Afterwards the outgoing strategy is
        // destroyed before the new one is initialized, and the argument must be non-null because
        // Initialize is called on it.
        if (Strategy != null)
        {
            Strategy.Destroy();
        }

        Strategy = strategy;
        Strategy.Initialize();
    }
    #endregion
}
