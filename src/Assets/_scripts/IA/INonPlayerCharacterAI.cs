/// <summary>
/// A non-player AI: DeployArmada places its armada, and PlayTurn plays one turn from an
/// NPCInputInfo.
/// </summary>
public interface INonPlayerCharacterAI
{
	void DeployArmada();
	void PlayTurn(NPCInputInfo input);
}
