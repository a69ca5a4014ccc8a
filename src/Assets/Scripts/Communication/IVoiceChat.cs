/// <summary>
/// A voice chat that can be switched on or off through Enabled.
/// </summary>
public interface IVoiceChat
{
	bool Enabled { get; set; }
}
