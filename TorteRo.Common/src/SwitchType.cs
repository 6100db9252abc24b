namespace TorteRo.Common
{
	/// <summary>
	/// A device setting a session asks for: Disabled, the default, leaves the device as it opens.
	/// </summary>
	public enum SwitchType
	{
		Disabled,
		Enabled,
	}
}
