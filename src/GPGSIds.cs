/// <summary>
/// Exposes an achievement identifier as a static compile-time string constant.
/// </summary>
public static class GPGSIds{
	/// <summary>
	/// Const values are embedded into referencing assemblies when they compile.
	/// </summary>
	public const string acheivement_welcome = "YOUR_ACHIEVEMENT_ID";
}
