/*
 * Holds one game version's settings as serialized fields: its names, bundle identifier, icons,
 * logo, font atlas, which factory type to use and whether it is current. It has no behaviour of
 * its own.
 */
using UnityEngine;

public class GameVersionConfig : MonoBehaviour 
{
    #region Fields

    public bool IsCurrent;
    public string Name = string.Empty;
    public string DisplayName = string.Empty;
    public string BundleIdentifier = string.Empty;
    public Texture2D SmallSizeIcon;
    public Texture2D MediumSizeIcon;
    public Texture2D LargeSizeIcon;
    public Texture2D Logo;
	public Texture2D FontAtlas;
    public iBattleships.Versioning.GameVersionFactoryType GameVersionFactory;

    #endregion

    #region Constructors

    public GameVersionConfig()
    {
    }
    #endregion
}
